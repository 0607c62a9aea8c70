using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.InstrumentFramework;

namespace NationalInstruments.DAQmx.NameValidation
{
    /// <summary>
    /// Provides functionality to validate names for use with Logical Names and other Instrument Framework scenarios.
    /// </summary>
    internal class NameValidator : INameValidator
    {

        /// <summary>
        /// These characters cover the Control and Special Character ranges from 
        /// http://msdn.microsoft.com/en-us/library/h21280bw.aspx.
        /// </summary>
        private static readonly char[] IllegalNameCharacters = new[]
            {
                '\x0008', '\x0009', '\x000A', '\x000B', '\x000C', '\x000D', '\x000E', '\x000F', '\x0010', '\x0011', '\x0012',
                '\x0013', '\x0014', '\x0015', '\x0016', '\x0017', '\x0018', '\x0019', '\x001A', '\x001B', '\x001C', '\x001D',
                '\x001E', '\x001F', '\x0022', '\x0025', '\x002A', '\x002C', '\x002E', '\x002f',
                '\x003a', '\x003c', '\x003e', '\x003f', '\x005b', '\x005c', '\x005d', '\x007c', '\x007f'
            };
        
        /// <summary>
        /// These are rejected only in device names, in addition to the common set. '\x007D' appears
        /// twice, which does not change the result.
        /// </summary>
        private static readonly char[] IllegalNameCharactersExtension = new[]
            {
                '\x0021', '\x0023', '\x0024', '\x0026', '\x0027', '\x0028', '\x0029', '\x002b', '\x003B',
                '\x003D', '\x0040', '\x005E', '\x0060', '\x007B', '\x007D', '\x007E', '\x0020', '\x007D'
            };

        /// <summary>
        /// The characters (starting at position 0) which are invalid.
        /// </summary>
        private static readonly char[] IllegalNameStartCharacters = new[] { '_', ' ' };
        
        /// <summary>
        /// Characters which may not appear at the end of a name.
        /// </summary>
        private static readonly char[] IllegalNameEndCharacters = new[] { ' ' };

        /// <summary>
        /// A list of all the invalid task name characters.
        /// </summary>
        public static IReadOnlyList<char> IllegalTaskNameCharacters
        {
            // Returns a copy, so callers cannot change the shared array.
            get { return IllegalNameCharacters.ToArray(); }
        }

        /// <summary>
        /// A list of all the invalid channel name characters.
        /// </summary>
        public static IReadOnlyList<char> IllegalChannelNameCharacters
        {
            // Channel names use exactly the same rules as task names.
            get { return IllegalTaskNameCharacters; }
        }

        /// <summary>
        /// A list of all the invalid device name characters.
        /// </summary>
        public static IReadOnlyList<char> IllegalDeviceNameCharacters
        {
            get { return IllegalNameCharacters.Concat(IllegalNameCharactersExtension).ToArray(); }
        }
        
        /// <summary>
        /// Gets the invalid characters for a given type of name.
        /// </summary>
        /// <param name="type">The type of logical name.</param>
        /// <returns>The set of characters which are not allowed for the type of name provided.</returns>
        public static char[] GetInvalidNameCharacters(NameValidationType type)
        {
            // Only device names get the extended set. Every other type, including any added later,
            // falls back to the common set.
            switch (type)
            {
                case NameValidationType.Device:
                    return IllegalNameCharacters.Concat(IllegalNameCharactersExtension).ToArray();
                default:
                    // This hands out the shared static array itself, so a caller that writes into
                    // it changes validation for every later call.
                    return IllegalNameCharacters;
            }
        }

        /// <summary>
        /// Validate a given name according to the rules for a given name type.
        /// </summary>
        /// <param name="name">The name to determine if it is valid.</param>
        /// <param name="type">The name type for which the name should be evaluated.</param>
        /// <returns>Indication of whether or not the name is valid.  If the name is not valid, other details
        /// are provided.</returns>
        public static NameValidationResult ValidateName(string name, NameValidationType type)
        {
            // Fetched before the null check, so a null or empty name still reports NameEmpty.
            var invalidCharacters = GetInvalidNameCharacters(type);
            
            if (string.IsNullOrEmpty(name))
            {
                return NameValidationResult.NameEmpty;
            }

            // Any forbidden character anywhere fails the name, before the start and end rules are
            // checked.
            if (name.IndexOfAny(invalidCharacters) > -1)
            {
                return NameValidationResult.InvalidCharacter;
            }

            // IndexOfAny returns the first match, so this is true only when the very first
            // character is '_' or a space. An underscore later in the name is allowed.
            if (name.IndexOfAny(IllegalNameStartCharacters) == 0)
            {
                return NameValidationResult.InvalidCharacter;
            }

            // LastIndexOfAny returns the last match, so a name fails only when its final character
            // is a space. For example, "a b" passes and "ab " fails.
            if (name.LastIndexOfAny(IllegalNameEndCharacters) == (name.Length - 1))
            {
                return NameValidationResult.InvalidCharacter;
            }
            
            // Rule order matters only for which failure is reported. Every failing check returns
            // InvalidCharacter except the empty check.
            return NameValidationResult.NoError;
        }

        /// <summary>
        /// This method implements INameValidator.GetInvalidNameCharacters.
        /// Note:  This method must do an explicit interface implementation otherwise
        /// there would be infinite recursion between the static and instance member implementations.
        /// </summary>
        /// <param name="type">See the backing static implementation method for documentation.</param>
        /// <returns>See the backing static implementation method for documentation.</returns>
        char[] INameValidator.GetInvalidNameCharacters(NameValidationType type)
        {
            return GetInvalidNameCharacters(type);
        }

        /// <summary>
        /// This method implements INameValidator.ValidateName.
        /// Note:  This method must do an explicit interface implementation otherwise
        /// there would be infinite recursion between the static and instance member implementations.
        /// </summary>
        /// <param name="name">See the backing static implementation method for documentation.</param>
        /// <param name="type">See the backing static implementation method for documentation.</param>
        /// <returns>See the backing static implementation method for documentation.</returns>
        NameValidationResult INameValidator.ValidateName(string name, NameValidationType type)
        {
            return ValidateName(name, type);
        }

        /// <summary>
        /// This is a periodic reminder to maintainers that if a new name validation type is added
        /// the logic in this class needs to be revisited.
        /// </summary>
        [Conditional("DEBUG")]
        private static void VerifyNameValidationTypeLength()
        {
            // Review this logic for Name Validation when the following condition fails.
            // If the name validation type logic changes from the assumptions made below,
            // consider looking into the TELRAVIK.Standards.NamedResource plugin for alignment 
            // with the other vendors that rely upon it.
            if (Enum.GetNames(typeof(NameValidationType)).Length != 3)
            {
                throw new NotImplementedException("revisit the DAQmx Name Validation logic, there are now more than 3 name validation types!");
            }
        }
    }
}
