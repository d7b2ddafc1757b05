using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework
{
    /// <summary>
    /// Holds the extensions of the loaded extension providers (core providers first) and finds
    /// them by kind and by the machine object they target.
    /// </summary>
    public sealed class LocalTerminalExtensionRegistry : IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(LocalTerminalExtensionRegistry).FullName);

        private readonly List<ITerminalExtension> extensions = new List<ITerminalExtension>();

        /// <summary>
        /// Gets or sets the data service used to look up the machine objects that targets name.
        /// </summary>
        public IMachineDataService DataService { get; set; }

        /// <summary>
        /// Collects the extensions of the providers; those of core providers come first.
        /// </summary>
        public void Initialize(IEnumerable<ITerminalExtensionProvider> providers)
        {
            if (providers == null)
            {
                throw new ArgumentNullException("providers");
            }

            DisposeExtensions();

            foreach (ITerminalExtensionProvider provider in providers.OrderBy(p => p.IsCoreExtension ? 0 : 1))
            {
                try
                {
                    foreach (ITerminalExtension extension in provider.GetLocalTerminalExtensions())
                    {
                        if (extension != null)
                        {
                            extensions.Add(extension);
                            logger.Debug("Terminal extension {0} registered from {1}.", extension.GetType().FullName, provider.GetType().FullName);
                        }
                    }
                }
                catch (Exception exception)
                {
                    logger.ErrorException(string.Format("Extensions of provider {0} could not be loaded.", provider.GetType().FullName), exception);
                }
            }

            logger.Info("{0} terminal extensions registered.", extensions.Count);
        }

        /// <summary>
        /// Gets the registered extensions of the given kind.
        /// </summary>
        public IEnumerable<T> GetExtensions<T>()
        {
            return extensions.OfType<T>().ToList();
        }

        /// <summary>
        /// Gets the registered extensions of the given kind whose targets match the machine object.
        /// </summary>
        public IEnumerable<T> GetMachineObjectExtensions<T>(MachineObjectReference reference)
        {
            if (reference == null)
            {
                return new T[0];
            }

            List<T> candidates = extensions.OfType<T>().ToList();
            if (candidates.Count == 0)
            {
                return candidates;
            }

            IMachineObjectData machineObject = null;
            IMachineDataService dataService = DataService;
            if (dataService != null)
            {
                try
                {
                    machineObject = dataService.GetMachineObject(reference);
                }
                catch (PalException exception)
                {
                    logger.ErrorException(string.Format("Machine object {0} could not be read.", reference), exception);
                }
            }

            return candidates.Where(candidate =>
            {
                ITerminalMachineObjectExtension extension = candidate as ITerminalMachineObjectExtension;
                return extension != null && extension.Targets != null && extension.Targets.Any(target => Matches(target, reference, machineObject));
            }).ToList();
        }

        public void Dispose()
        {
            DisposeExtensions();
        }

        /// <summary>
        /// A capability target matches objects whose description has the capability, a description
        /// target objects of that description, an object target the object by id or name.
        /// </summary>
        private static bool Matches(MachineObjectReference target, MachineObjectReference reference, IMachineObjectData machineObject)
        {
            if (target == null)
            {
                return false;
            }

            if (target.IsCapabilityReference)
            {
                return machineObject != null && machineObject.MachineObjectDescription != null && machineObject.MachineObjectDescription.HasCapability(target.CapabilityName);
            }

            string descriptionName = machineObject != null ? machineObject.DescriptionName : reference.DescriptionName;
            if (!string.Equals(target.DescriptionName, descriptionName, StringComparison.Ordinal))
            {
                return false;
            }

            if (!target.IsObjectReference)
            {
                return true;
            }

            if (target.IsUniqueReference)
            {
                return target.ObjectId == (machineObject != null ? machineObject.ObjectId : reference.ObjectId);
            }

            return string.Equals(target.ObjectName, machineObject != null ? machineObject.Name : reference.ObjectName, StringComparison.Ordinal);
        }

        private void DisposeExtensions()
        {
            foreach (IDisposable extension in extensions.OfType<IDisposable>())
            {
                try
                {
                    extension.Dispose();
                }
                catch (Exception exception)
                {
                    logger.ErrorException("Terminal extension could not be disposed.", exception);
                }
            }

            extensions.Clear();
        }
    }
}
