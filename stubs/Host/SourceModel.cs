// Stand-in for the measurement host program's document and source model (NationalInstruments.Core,
// NationalInstruments.SourceModel, NationalInstruments.VI.SourceModel, NationalInstruments.InstrumentFramework.Document.SourceModel).
using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    public sealed class QualifiedName
    {
        public QualifiedName(IReadOnlyList<string> identifiers)
        {
            Identifiers = identifiers;
        }

        public IReadOnlyList<string> Identifiers { get; }

        public override string ToString()
        {
            return string.Join("::", Identifiers);
        }
    }
}

namespace NationalInstruments.SourceModel
{
    public sealed class ElementCreateInfo
    {
        public static ElementCreateInfo ForNew { get; } = new ElementCreateInfo();
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    public abstract class EnvoyService
    {
    }

    public abstract class EnvoyServiceFactory
    {
        /// <summary>
        /// The host's way to have the factory create its service.
        /// </summary>
        public EnvoyService GetService()
        {
            return CreateService();
        }

        protected abstract EnvoyService CreateService();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportEnvoyServiceFactoryAttribute : Attribute
    {
        public ExportEnvoyServiceFactoryAttribute(Type serviceType)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindsToModelDefinitionTypeAttribute : Attribute
    {
        public BindsToModelDefinitionTypeAttribute(string modelDefinitionType)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindOnTargetedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequiredKeywordAttribute : Attribute
    {
        public RequiredKeywordAttribute(string keyword)
        {
        }
    }
}

namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;

    public abstract class UdrResourceRegistrationService : EnvoyService
    {
        /// <summary>
        /// The entry the host registers for a resource: the UDR file, its class and the resource's name.
        /// </summary>
        public string RegistrationFor(QualifiedName resource)
        {
            return UdrNamespace + "/" + UdrClass + "/" + GetName(resource);
        }

        protected abstract string UdrNamespace { get; }

        protected abstract string UdrClass { get; }

        protected abstract string GetName(QualifiedName resourceQualifiedName);
    }
}

namespace NationalInstruments.InstrumentFramework.Document.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;

    public interface ITask
    {
    }

    /// <summary>
    /// The host's task document model.
    /// </summary>
    public class Task : ITask
    {
        public TaskDependencyContent Signature { get; private set; }

        public void SetSignature(TaskDependencyContent dependency)
        {
            Signature = dependency;
        }
    }

    public sealed class TaskDependencyContent
    {
        public QualifiedName DependencyName { get; set; }

        public static TaskDependencyContent Create(ElementCreateInfo createInfo)
        {
            return new TaskDependencyContent();
        }
    }

    public static class TaskDocument
    {
        public static string ConvertRelativeQualifiedNameToDisplayName(QualifiedName name)
        {
            return name.Identifiers[name.Identifiers.Count - 1];
        }
    }
}
