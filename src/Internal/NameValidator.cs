/*
 * Checks element and group names against character rules: a name must be non-empty, contain none
 * of a fixed set of control and punctuation characters, not start with an underscore or space, and
 * not end with a space. Other validation types pass unchecked, and the same illegal-character
 * array is reported for every type.
 */
using System;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Defines the universal name validator implementation for the DAQmx plug-in.
    /// </summary>
    internal sealed class NameValidator : INameValidator
    {
        private static readonly char[] IllegalNameCharacters = new char[]
        {
            '\b', '\t', '\n', '\v', '\f', '\r', '\u000E', '\u000F',
            '\u0010', '\u0011', '\u0012', '\u0013', '\u0014', '\u0015', '\u0016', '\u0017',
            '\u0018', '\u0019', '\u001A', '\u001B', '\u001C', '\u001D', '\u001E', '\u001F',
            '"', '%', '*', ',', '.', '/', ':', '<', '>', '?', '[', '\\', ']', '|', '\u007F'
        };

        private static readonly char[] IllegalNameStartCharacters = new char[] { '_', ' ' };

        private static readonly char[] IllegalNameEndCharacters = new char[] { ' ' };

        /// <inheritdoc />
        public char[] GetInvalidNameCharacters(NameValidationType type)
        {
            // The shared array itself is returned, so any change a caller makes to it also changes
            // what ValidateName rejects.
            return IllegalNameCharacters;
        }

        /// <inheritdoc />
        public NameValidationResult ValidateName(string name, NameValidationType type)
        {
            if (type == NameValidationType.ElementName || type == NameValidationType.GroupName)
            {
                NameValidationResult validationResult = NameValidationResult.Valid;

                if (string.IsNullOrEmpty(name))
                {
                    validationResult = NameValidationResult.Empty;
                }
                else if (name.IndexOfAny(IllegalNameCharacters) > -1)
                {
                    validationResult = NameValidationResult.NameContainsIllegalCharacters;
                }
                else if (name.IndexOfAny(IllegalNameStartCharacters) == 0)
                {
                    // IndexOfAny returns 0 only when the first character is '_' or ' ', so "a_b"
                    // passes while "_ab" fails.
                    validationResult = NameValidationResult.NameContainsIllegalCharacters;
                }
                else if (name.LastIndexOfAny(IllegalNameEndCharacters) == name.Length - 1)
                {
                    // LastIndexOfAny equals Length - 1 only when the final character is a space,
                    // so "ab " fails while "a b" passes.
                    validationResult = NameValidationResult.NameContainsIllegalCharacters;
                }

                return validationResult;
            }

            return NameValidationResult.Valid;
        }
    }
}
