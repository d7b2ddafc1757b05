/*
 * Declares an existing IUnknown-based COM interface, identified by its GUID, for checking an
 * injection volume.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.Xcalibur
{
	[ComImport]
	[Guid( "4E097404-BCF6-11D1-A3FF-0000C0B58EF5" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IASInjectionValidation
	{
		/// <summary>
		/// Returns the raw status. A refusal text comes back in the out string.
		/// </summary>
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint ValidateInjVolume (double dInjVolume, [MarshalAs( UnmanagedType.Interface )] IStorage storage,
			[Out] out string strRefusalReason );
	}
}
