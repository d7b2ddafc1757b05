using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
	/// <summary>
	/// Wraps some of the GDI32 APIs for the use in C#.
	/// </summary>
	public static class GDI32
	{
		#region API functions

		/// <summary>
		/// Creates a logical font that has the specified characteristics.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd162564(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="height">The height, in logical units, of the font's character cell or character.</param>
		/// <param name="width">The width, in logical units, of characters in the font.</param>
		/// <param name="escapement">
		/// The angle, in tenths of degrees, between the escapement vector
		/// and the x-access of the device.
		/// </param>
		/// <param name="orientation">
		/// The angle, in tenths of degrees, between each character's base line
		/// and the x-axis.
		/// </param>
		/// <param name="weight">The weight of the font in the range 0 through 1000.</param>
		/// <param name="italic">
		/// Specifies an italic font if set to TRUE. If italic is set to FALSE,
		/// the font will not be italicized.
		/// </param>
		/// <param name="underline">
		/// An underlined font if set to TRUE. If underline is set to FALSE,
		/// the font will not be underlined.
		/// </param>
		/// <param name="strikeout">
		/// Specifies a strikeout font if set to TRUE. If strikeOut is set to FALSE,
		/// the font will not be struck out.
		/// </param>
		/// <param name="charset">
		/// The character set.
		/// </param>
		/// <param name="outPrecis">
		/// The output precision.
		/// </param>
		/// <param name="clipPrecis">
		/// The clipping precision.
		/// </param>
		/// <param name="quality">
		/// The output quality.
		/// </param>
		/// <param name="pitchAndFamily">
		/// The pitch and font family.
		/// </param>
		/// <param name="face">
		/// A pointer to a null-terminated string that specifies the typeface name
		/// of the font. The length of this string must not exceed LF_FACESIZE.
		/// </param>
		/// <returns>The handle to the logical font.</returns>
		[DllImport(DLLName, CharSet = CharSet.Auto)]
		public static extern IntPtr CreateFont(
			int height,
			int width,
			int escapement,
			int orientation,
			int weight,
			uint italic,
			uint underline,
			uint strikeout,
			CharacterSet charset,
			OutputPrecision outPrecis,
			ClipPrecision clipPrecis,
			FontQuality quality,
			PitchAndFamily pitchAndFamily,
			string face);

		/// <summary>
		/// Creates a logical pen that has the specified style, width, and color.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145187(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="penStyle">Specifies the pen style.</param>
		/// <param name="width">The width of the pen, in logical units.</param>
		/// <param name="color">The color of the pen.</param>
		/// <returns>If the function succeeds, the return value is a handle to a logical pen.</returns>
		[DllImport(DLLName)]
		public static extern IntPtr CreatePen(PenStyle penStyle, int width, uint color);

		/// <summary>
		/// Creates a logical brush that has the specified solid color.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd183511(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="color">The color of the brush.</param>
		/// <returns>If the function succeeds, the return value is a handle to a logical brush.</returns>
		[DllImport(DLLName)]
		public static extern IntPtr CreateSolidBrush(uint color);

		/// <summary>
		/// Deletes a logical pen, brush, font, bitmap, region, or palette, freeing
		/// all system resources associated with the object.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd183539(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="hGDIObj">The logical pen, brush, font, bitmap, region, or palette to delete.</param>
		/// <returns>true for success, false otherwise.</returns>
		/// <exception cref="System.ContextMarshalException">The handle identifies a stock object.</exception>
		[DllImport(DLLName)]
		public static extern bool DeleteObject(IntPtr hGDIObj);

		/// <summary>
		/// Draws an ellipse. The center of the ellipse is the center of the specified bounding rectangle.
		/// The ellipse is outlined by using the current pen and is filled by using the current brush.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd162474(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="hDC">Handle to the device context.</param>
		/// <param name="left">Specifies the logical coordinates of the bounding rectangle.</param>
		/// <param name="top">Specifies the logical coordinates of the bounding rectangle.</param>
		/// <param name="right">Specifies the logical coordinates of the bounding rectangle.</param>
		/// <param name="bottom">Specifies the logical coordinates of the bounding rectangle.</param>
		/// <returns>true if the function succeeds; otherwise, false.</returns>
		[DllImport(DLLName)]
		public static extern bool Ellipse(IntPtr hDC, int left, int top, int right, int bottom);

		/// <summary>
		/// Retrieves a handle to one of the stock pens, brushes, fonts, or palettes.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd144925(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="obj">Specifies the type of stock object.</param>
		/// <returns>If the function succeeds, the return value is a handle to the requested logical object.</returns>
		[DllImport(DLLName)]
		public static extern IntPtr GetStockObject(StockObject obj);

		/// <summary>
		/// Draws a rectangle. The rectangle is outlined by using the current pen and filled by using the current brush.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145053(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="hDC">Handle to the device context.</param>
		/// <param name="left">Specifies the logical coordinates of the bounding rectangle</param>
		/// <param name="top">Specifies the logical coordinates of the bounding rectangle</param>
		/// <param name="right">Specifies the logical coordinates of the bounding rectangle</param>
		/// <param name="bottom">Specifies the logical coordinates of the bounding rectangle</param>
		/// <returns>true if the function succeeds; otherwise, false.</returns>
		[DllImport(DLLName)]
		public static extern bool Rectangle(IntPtr hDC, int left, int top, int right, int bottom);

		/// <summary>
		/// Selects an object into the specified device context (DC). The new object replaces the previous object of the same type.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd183489(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="hDC">Handle to the device context.</param>
		/// <param name="hGDIObj">Handle to the object to be selected.</param>
		/// <returns></returns>
		[DllImport(DLLName)]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hGDIObj);

		/// <summary>
		/// The GetTextExtentPoint32 function computes the width and height of the specified string of text.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd144935(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="hDC">Handle to the device context.</param>
		/// <param name="str">Pointer to the text string. The string does not need to be zero-terminated,
		/// since length specifies the length of the string.</param>
		/// <param name="length">Number of characters in the string.</param>
		/// <param name="size">A size structure that receives the dimensions of the string, in logical units.</param>
		/// <returns></returns>
		[DllImport(DLLName, CharSet = CharSet.Auto)]
		public static extern bool GetTextExtentPoint32(IntPtr hDC, string str, int length, out Size size);

		/// <summary>
		/// The TextOut function writes a character string using the font currently selected in the specified device context.
		/// In Windows 95/98 only, there is a limitation on the length of the strings that can be drawn with TextOut: they
		/// must be less than 32K long. The normal way to handle this limitation is simply to write a 32k-long string first,
		/// followed by other strings with smaller length.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145109(v=vs.85).aspx"/>
		/// </summary>
		/// <param name="hDC">Handle to the device context.</param>
		/// <param name="xStart">Specifies the logical x-coordinate of the start of the string.</param>
		/// <param name="yStart">Specifies the logical y-coordinate of the start of the string.</param>
		/// <param name="str">Pointer to the text string. The string must have less than 32K characters because of Win95 limitation.</param>
		/// <param name="length">Number of characters in the string.</param>
		/// <returns></returns>
		[DllImport(DLLName, CharSet = CharSet.Auto)]
		public static extern bool TextOut(IntPtr hDC, int xStart, int yStart, string str, int length);

		#endregion API functions

		#region Constants and structures

		/// <summary>
		/// Retrieves a handle to one of the stock pens, brushes, fonts, or palettes.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd144925(v=vs.85).aspx"/>
		/// </summary>
		public enum StockObject
		{
			/// <summary>
			/// White brush.
			/// </summary>
			WhiteBrush = 0,
			/// <summary>
			/// Light gray brush. Stock objects never need DeleteObject; deleting one has no effect.
			/// </summary>
			LightGrayBrush = 1,
			/// <summary>
			/// Gray brush.
			/// </summary>
			GrayBrush = 2,
			/// <summary>
			/// Dark gray brush.
			/// </summary>
			DarkGrayBrush = 3,
			/// <summary>
			/// Black brush.
			/// </summary>
			BlackBrush = 4,
			/// <summary>
			/// Null brush.
			/// </summary>
			NullBrush = 5,
			/// <summary>
			/// Equivalent to NullBrush.
			/// </summary>
			HollowBrush = 5,
			/// <summary>
			/// White pen.
			/// </summary>
			WhitePen = 6,
			/// <summary>
			/// Black pen.
			/// </summary>
			BlackPen = 7,
			/// <summary>
			/// Null pen.
			/// </summary>
			NullPen = 8,
			/// <summary>
			/// Original equipment manufacturer (OEM) fixed-pitch font. Value 9 is not listed, so
			/// the numbering jumps from NullPen to here.
			/// </summary>
			OEMFixedFont = 10,
			/// <summary>
			/// Windows fixed-pitch (monospace) system font.
			/// </summary>
			ANSIFixedFont = 11,
			/// <summary>
			/// Windows variable-pitch (proportional space) system font.
			/// </summary>
			ANSIVariableFont = 12,
			/// <summary>
			/// System font. By default, Windows uses the system font to draw menus, dialog box controls, and text.
			/// In Windows 95 and later, the system font is Microsoft Sans Serif.
			/// </summary>
			SystemFont = 13,
			/// <summary>
			/// Device-dependent font.
			/// </summary>
			DeviceDefaultFont = 14,
			/// <summary>
			/// Default palette. This palette consists of the static colors in the system palette.
			/// </summary>
			DefaultPalette = 15,
			/// <summary>
			/// Fixed-pitch (monospace) system font.
			/// </summary>
			SystemFixedFont = 16,
			/// <summary>
			/// Default Graphical User Interface (GUI) font, used to draw menus, dialog box controls, and text.
			/// In Windows 2000 and later, this is a sans serif font.
			/// </summary>
			DefaultGUIFont = 17,

			/// <summary>
			/// Solid brush whose color is set per device context; it is usable only after being
			/// selected into a DC.
			/// </summary>
			DCBrush = 18,
			/// <summary>
			/// Solid pen whose color is set per device context; it is usable only after being
			/// selected into a DC.
			/// </summary>
			DCPen = 19,
		}
		
		/// <summary>
		/// The desired style of the logical pen.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145187(v=vs.85).aspx"/>
		/// </summary>
		public enum PenStyle
		{
			/// <summary>
			/// Solid pen style.
			/// </summary>
			Solid = 0,
			/// <summary>
			/// Dashed pen style.
			/// </summary>
			Dash = 1,
			/// <summary>
			/// Dotted pen style.
			/// </summary>
			Dot = 2,
			/// <summary>
			/// Dash-dot pen style.
			/// </summary>
			DashDot = 3,
			/// <summary>
			/// Dash-dot-dot pen style.
			/// </summary>
			DashDotDot = 4,
			/// <summary>
			/// No pen style is the pen is invisible.
			/// </summary>
			Null = 5,
			
			/// <summary>
			/// Draws the pen inside the bounding rectangle of closed shapes such as Rectangle and
			/// Ellipse.
			/// </summary>
			InsideFrame = 6,
			/// <summary>
			/// User-defined style. CreatePen takes no dash pattern, so this value is only
			/// meaningful to calls that accept one.
			/// </summary>
			UserStyle = 7
		}

		/// <summary>
		/// Defines the character set of the font.
		/// Windows 95/98/Me, Windows NT 4.0 and later:  Windows defines a number of character sets.
		/// A font can make use of one of these character sets to indicate what subset of characters
		/// (corresponding to a given locale) is defined for the font.
		/// An application can use the character set field of the LOGFONT structure or the tmCharSet
		/// member of the TEXTMETRIC structure to specify one of more of these character sets.
		/// The ANSI_CHARSET, DEFAULT_CHARSET, OEM_CHARSET, VISCII_CHARSET and SYMBOL_CHARSET
		/// values are in all versions of Windows.
		/// The other values are Far East (DBCS) versions for the character sets with the corresponding
		/// names. This table shows the fonts listed according to character set.
		/// The OEM_CHARSET value specifies a character set that is operating-system dependent.
		/// The special character set value DEFAULT_CHARSET, which is defined as 1,
		/// directs the font mapper to choose a font from the specified font name regardless of the character set.
		/// When both these character set values are specified, the font mapper can create a font using any
		/// character set in which the specified font exists. A CreateFont or CreateFontIndirect call specifying both
		/// values yields a result that is not any different from not specifying the character set value at all. In these cases,
		/// any character set may be used in matching a font. The default behavior of the font mapper is, however, to prefer and
		/// use the font's default character set, if possible. For example, Arial is also
		/// available with the SYMBOL_CHARSET character set, and if no character set were specified,
		/// the font mapper might create a font using the SYMBOL_CHARSET, which might not what you want.
		/// Most of these special character sets are used only in symbol fonts. An application can use the TranslateCharsetInfo
		/// function to determine whether a font supports a particular character set.
		/// The characters displayed for characters between 128 and 255 vary among the
		/// MS-DOS and Windows character sets. This variation occurs because the MS-DOS character sets have
		/// different fonts for each character set, while the Windows character sets use the same font for each
		/// character set and simply change which code points are used. For most languages, the default Windows character
		/// set is used to correctly display language-specific text.
		/// For certain languages, however, the MS-DOS character set is used to display text when MS-DOS based
		/// fonts are available. These languages include:
		/// Chinese
		/// Japanese
		/// Korean
		/// The SYMBOL_CHARSET causes the face name to be matched against the facename of the fonts installed
		/// in the system. If a match is found and the font has a symbol (3 Char Set) encoding,
		/// the glyph set is used as is, and no remapping happens. If the font does not have a symbol encoding,
		/// the following special processing occurs:
		///		1.	The string (which is in codepage CP_SYMBOL, i.e. in the range 0-255) is formed into a Unicode string by
		///			taking the character values as being in the range 0xF000 - 0xF0FF, i.e. adding 0xF000 to the character.
		///			(The range 0xF000 - 0xF0FF is reserved for user defined characters.)
		///		2.	This Unicode string is converted using CP_ACP into a Unicode Ansi and is then
		///			painted/textouted as normal.
		///		3.	The width of each character is obtained and is stored temporarily in the logfont structure.
		/// The CharSet member specifies the character set of the font being searched for, not the character
		/// set to be used in drawing. The system uses the current code page (CP_ACP) if the character
		/// set is ANSI_CHARSET and the codepage specified in the font signature if the CharSet member is different.
		/// For example, Example Non-Proportional Font is not symbol encoded. It is the user's responsibility
		/// to change the CharSet member to SYMBOL_CHARSET if they wish characters with values between 32 and 255 to be
		/// interpreted with the symbol encoding of Example Non-Proportional Font. The system makes no effort to alter
		/// the CharSet member.
		/// If the SYMBOL_CHARSET value is specified, TrueType and Type 1 symbol fonts can be enumerated and
		/// matched. An application can look for the specific typeface it wants by calling EnumFonts or EnumFontFam|Ex,
		/// and it will find the symbol fonts as well as other fonts. If it wants to specify a symbol font, all it has to do
		/// is specify SYMBOL_CHARSET in the lfCharSet field of iLOGFONT.
		/// An application can also enumerate fonts by specifying SYMBOL_CHARSET in the call to EnumFonts or EnumFontFamlies|Ex.
		/// You can see what the enumeration looks like by running the font sample. If you select Script or Symbol from the list box
		/// on the left, you will see all the symbol fonts in the system.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145037(v=vs.85).aspx"/>
		/// </summary>
		public enum CharacterSet
		{
			/// <summary>
			/// ANSI character set, interpreted with the current code page.
			/// </summary>
			ANSI = 0,
			/// <summary>
			/// Lets the font mapper match by name regardless of character set, as the summary above
			/// describes.
			/// </summary>
			Default = 1,
			/// <summary>
			/// Symbol character set; see the summary above for how symbol text is remapped.
			/// </summary>
			Symbol = 2,

			/// <summary>
			/// Macintosh character set.
			/// </summary>
			Mac = 77,

			/// <summary>
			/// Japanese.
			/// </summary>
			ShiftJIS = 128,
			/// <summary>
			/// Korean (Hangul Wansung).
			/// </summary>
			Hangul = 129,
			/// <summary>
			/// Korean (Johab).
			/// </summary>
			Johab = 130,
			/// <summary>
			/// Chinese (Simplified); in PRC, Singapore.
			/// </summary>
			GB2312 = 134,
			/// <summary>
			/// Chinese (Traditional, BIG5); in Taiwan or Hong Kong.
			/// </summary>
			ChineseBig5 = 136,
			/// <summary>
			/// Greek.
			/// </summary>
			Greek = 161,
			/// <summary>
			/// Turkish.
			/// </summary>
			Turkish = 162,
			/// <summary>
			/// Vietnamese.
			/// </summary>
			Vietnamese = 163,
			/// <summary>
			/// Hebrew.
			/// </summary>
			Hebrew = 177,
			/// <summary>
			/// Arabic.
			/// </summary>
			Arabic = 178,
			/// <summary>
			/// Baltic.
			/// </summary>
			Baltic = 186,
			/// <summary>
			/// Russian.
			/// </summary>
			Russian = 204,
			/// <summary>
			/// Windows 98/Me, Windows 2000/XP: Thai.
			/// </summary>
			Thai = 222,
			/// <summary>
			/// Eastern European.
			/// </summary>
			EastEurope = 238,

			/// <summary>
			/// OEM character set is system dependent.
			/// </summary>
			OEM = 255
		}

		/// <summary>
		/// Pitch and family.
		/// The values specified by DefaultPitch, FixedPitch, and VariablePitch
		/// are not all mutually exclusive. Because of the way the font mapper
		/// searches for a font, specifying two or all three of these values usually
		/// yields FixedPitch. The only one that does make sense with the
		/// other two is VariablePitch. Specifying VariablePitch and FixedPitch is
		/// entirely equivalent to DefaultPitch.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145037(v=vs.85).aspx"/>
		/// </summary>
		[Flags]
		public enum PitchAndFamily
		{
			/// <summary>
			/// Lets the font mapper choose the pitch. Pitch occupies the low two bits and family
			/// the high nibble, so one value of each can be ORed together: ModernFamily |
			/// FixedPitch gives 0x31.
			/// </summary>
			DefaultPitch = 0x00,
			/// <summary>
			/// Fixed-pitch (monospace) fonts.
			/// </summary>
			FixedPitch = 1,
			/// <summary>
			/// Variable-pitch (proportional) fonts.
			/// </summary>
			VariablePitch = 2,

			/// <summary>
			/// Shares the value 0 with DefaultPitch; a combined value of 0 therefore means both
			/// "any pitch" and "any family".
			/// </summary>
			DontCareFamily = 0x00,
			/// <summary>
			/// Proportionally spaced fonts with serifs; for example, Times New Roman.
			/// </summary>
			RomanFamily = 1 << 4,
			/// <summary>
			/// Proportionally spaced fonts without serifs;
			/// for example, Arial.
			/// </summary>
			SwissFamily = 2 << 4,
			/// <summary>
			/// Fixed-pitch fonts; for example, Courier New.
			/// </summary>
			ModernFamily = 3 << 4,
			/// <summary>
			/// Script fonts; for example, Cursive.
			/// </summary>
			ScriptFamily = 4 << 4,
			/// <summary>
			/// Novelty fonts; for example, Old English.
			/// </summary>
			DecorativeFamily = 5 << 4,
		}

		/// <summary>
		/// Output Precision.
		/// The output precision defines how closely the output must match the
		/// requested font's height, width, character orientation, escapement,
		/// pitch, and font type.
		/// Windows NT: OutCharacterPrecis not supported; treated as OutDefaultPrecis.
		/// See Remarks in LOGFONT.
		/// Windows 95: OutCharacterPrecis, OutPolygonPrecis not supported.
		/// See Remarks in LOGFONT.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145037(v=vs.85).aspx"/>
		/// </summary>
		public enum OutputPrecision
		{
			/// <summary>
			/// Unspecified.
			/// </summary>
			Default = 0,
			/// <summary>
			/// Returned when raster fonts are enumerated; not used when creating a font.
			/// </summary>
			String = 1,
			/// <summary>
			/// Not used by the font mapper; see the Windows NT note above.
			/// </summary>
			Character = 2,
			/// <summary>
			/// OUT_STROKE_PRECIS Specifies that all other output precision
			/// values must be matched to the closest supported size and
			/// height. This prevents the font mapper from mapping a
			/// font to a device font or a vector font.
			/// </summary>
			Stroke = 3,
			/// <summary>
			/// OUT_TT_PRECIS Specifies that if there are more than one
			/// TrueType font with the same name, the font mapper must choose
			/// a TrueType font. If there are no TrueType fonts installed in the system, default output precision is used.
			/// Windows NT: Windows NT does not support this value.
			/// </summary>
			TrueType = 4,
			/// <summary>
			/// Specifies that if there is more than one device font with the same name,
			/// the font mapper must choose a device font.
			/// </summary>
			Device = 5,
			/// <summary>
			/// Specifies that if there is more than one raster font with the same name,
			/// the font mapper must choose a raster font.
			/// </summary>
			Raster = 6,
			/// <summary>
			/// Specifies that if there are more than one TrueType and other fonts with the same name,
			/// the font mapper must choose a TrueType font.
			/// Windows NT: Windows NT does not support this value.
			/// </summary>
			TrueTypeOnly = 7,
			/// <summary>
			/// Specifies that if there are more than one outline font with the same name,
			/// the font mapper must choose an outline font.
			/// Windows NT: Windows NT does not support this value.
			/// </summary>
			Outline = 8,
			/// <summary>
			/// Prefers outline fonts when screen output is requested.
			/// </summary>
			ScreenOutline = 9,
			/// <summary>
			/// Restricts matching to PostScript fonts.
			/// </summary>
			PostScriptOnly = 10
		}

		/// <summary>
		/// Clipping Precision.
		/// The clipping precision defines how to clip characters that are partially
		/// outside the clipping region.
		/// Windows 95: CLIP_CHARACTER_PRECIS, CLIP_MASK not supported.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145037(v=vs.85).aspx"/>
		/// </summary>
		[Flags]
		public enum ClipPrecision
		{
			/// <summary>
			/// Unspecified.
			/// </summary>
			Default = 0,
			/// <summary>
			/// Not used; see the Windows 95 note above.
			/// </summary>
			Character = 1,
			/// <summary>
			/// Specifies that all output precision values must be matched to the closest supported size
			/// and height. This prevents the font mapper from mapping a font to a device font or a vector font.
			/// </summary>
			Stroke = 2,
			/// <summary>
			/// Specifies that the font association system must consider the font type specified in the iPitchAndFamily
			/// member of the LOGFONT structure when matching fonts.
			/// For example, in the LOGFONT structure specified to the CreateFontIndirect function,
			/// if the PitchAndFamily member specifies FF_ROMAN (a variable pitch, serif font)
			/// and the TrueType font is installed with the typeface name specified by the iFaceName member,
			/// the font mapper may create an intermediate font matching the typeface name,
			/// and make a matching algorithm decision between TrueType and all other raster and vector fonts.
			/// However, if it is on the ClipMask, the presence of the TrueType font may be ignored when the
			/// mapping decision is made.
			/// </summary>
			Mask = 0xF,
			/// <summary>
			/// Rotation follows the coordinate system's orientation instead of always being
			/// counter-clockwise. This is a bit flag that can be ORed above Mask.
			/// </summary>
			LeftHandAngles = 16,
			/// <summary>
			/// Not used.
			/// </summary>
			TrueTypeAlways = 32,
			/// <summary>
			/// Turns off font association for this font.
			/// </summary>
			DFADisable = 64,
			/// <summary>
			/// Specifies that font embedding for the given typeface name is allowed only if the
			/// embedded font is installed. This allows the use of TrueType fonts for which one has
			/// a license to embed, but which the user does not have installed on their machine.
			/// This also allows the user to use a closest-matched font or a bitmap printer font for the document.
			/// The value is only available on machines with a font embedding installed.
			/// If installed on a computer without font embedding, this value has no special affect.
			/// Windows 95/98/Me, Windows NT 4.0 and later: This value is not supported.
			/// </summary>
			Embedded = 128
		}

		/// <summary>
		/// Output Quality.
		/// The output quality defines how carefully GDI must attempt to
		/// match the logical-font attributes to those of an actual physical font.
		/// To create an italic version of the font "Arial", specify the typeface name "Arial"
		/// in the LOGFONT structure's lfFaceName member and set the lfItalic member to TRUE.
		/// If Antialiased fonts are enabled, then the font will be smoothed when it
		/// is drawn to the screen.
		/// GDI can use raster for TrueType, embedded TrueType, vector, font resource files,
		/// and device fonts.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/dd145037(v=vs.85).aspx"/>
		/// </summary>
		public enum FontQuality
		{
			/// <summary>
			/// Unspecified.
			/// </summary>
			Default = 0,
			Draft = 1,
			/// <summary>
			/// High.
			/// </summary>
			Proof = 2,
			/// <summary>
			/// Deprecated.
			/// </summary>
			NonAntiAliased = 3,
			/// <summary>
			/// AntiAliased.
			/// </summary>
			AntiAliased = 4,
			/// <summary>
			/// ClearType.
			/// </summary>
			ClearType = 5,
			/// <summary>
			/// Like ClearType, but without leaving colored fringes around letters.
			/// Good on LCD monitors.
			/// </summary>
			ClearTypeNatural = 6
		}

		/// <summary>
		/// Contains the width and height of a rectangle.
		/// </summary>
		public struct Size
		{
			/// <summary>
			/// Specifies the rectangle's width.
			/// </summary>
			public int cx;
			/// <summary>
			/// Specifies the rectangle's height.
			/// </summary>
			public int cy;
		}

		#endregion Constants and structures

		#region Helper functions

		/// <summary>
		/// All P/Invoke declarations in this class bind to this library through DllImport.
		/// </summary>
		private const string DLLName = "gdi32.dll";

		/// <summary>
		/// Normal font weight on the 0-1000 scale taken by CreateFont; bold is usually 700.
		/// </summary>
		public const int FontWeightRegular = 400;

		#endregion Helper functions
	}
}
