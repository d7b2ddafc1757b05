/*
 * Returns fixed build settings: the current edition, the extension namespace and the identity
 * tokens, where the client token is the open-access token.
 */
using System;

namespace Telbezo.Palplus.PalPlusApi
{
	internal class EditionHelper
	{
		/// <summary>
		/// Explicit values keep each edition's number stable even if members are reordered.
		/// </summary>
		internal enum Editions
		{
			Agilent = 0,
			Garvodor = 1,
			TELBEZO = 2,
			DEV = 3,
			Velranor = 4,
			Norrato = 5,
			GalleVan = 6,
			Calvetix = 7,
			Brimerel = 8,
			BrimerelLC = 9,
			Waters = 10,
		}

		/// <summary>
		/// Always BrimerelLC, and it matches the Brimerel extension namespace below.
		/// </summary>
		internal static Editions Current
		{
			get { return Editions.BrimerelLC; }
		}

		internal static string GetExtensionNamespace()
		{
			return "Telbezo.Palplus.Extensions.Brimerel";
		}

		internal static Guid GetOpenAccessIdentityClientToken()
		{
			return new Guid("00000000-0000-0000-0000-000000000000");
		}

		internal static Guid GetClientIdentityToken()
		{
			return GetOpenAccessIdentityClientToken();
		}
	}
}
