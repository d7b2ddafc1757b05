/*
 * Collects resource sets process-wide and resolves texts through ModelTranslations, one set at a
 * time.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation {
	using System;
	using System.Collections.Generic;
	using System.Resources;

	using Base;

	internal static class TextResources {
		private static readonly List<ResourceSet> resources = new List<ResourceSet>();

		public static void Load(ResourceSet resourceSet) {
			if (resourceSet == null)
				throw new ArgumentNullException("resourceSet");
			// Loading the same set again is ignored, so each set is searched once.
			if (!resources.Contains(resourceSet))
				resources.Add(resourceSet);
		}

		public static string ResolveText(string prefix, string element, string attribute) {
			// Sets are tried in load order, so the earliest set with a non-null text wins; null
			// means no set matched or none were loaded.
			foreach (var resource in resources) {
				var text = ModelTranslations.ResolveText(resource, prefix, element, attribute);
				if (text != null)
					return text;
			}
			return null;
		}

		public static string ResolveText(IDictionary<string, string> resourceSet, string prefix, string element, string attribute) {
			return ModelTranslations.ResolveText(resourceSet, prefix, element, attribute);
		}
	}
}
