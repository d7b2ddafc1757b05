/*
 * Builds one text description of the tray layout from the virtual instrument service. Each tray
 * container becomes an outer rectangle placed beside the previous one. Each tray in a container
 * becomes an entry whose geometry and tube grid depend on its TrayType parameter. Tube numbering
 * runs on across all trays and containers. SetVirtualInstrumentManager must be called first. Any
 * exception, such as a null service or a parameter that is not a boxed int where one is cast, is
 * logged and null is returned instead of a partial string.
 */
using System;
using System.Globalization;
using System.Text;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.CmDDK
{
	internal class TrayDescriptionHelper
	{
		/// <summary>
		/// Source of container names and their trays; null until SetVirtualInstrumentManager is
		/// called.
		/// </summary>
		private ITriPlusIIVirtualInstrument m_virInstService;

		internal TrayDescriptionHelper ()
		{
		}

		internal void SetVirtualInstrumentManager (ITriPlusIIVirtualInstrument virInstService)
		{
			m_virInstService = virInstService;
		}

		internal string GetTrayDescriptionString ()
		{
			string trayDescription = null;

			var cultureInfo = CultureInfo.InvariantCulture;
			StringBuilder sb = new StringBuilder ();

			// indexTray becomes 1-based once incremented and selects the horizontal column.
			// indexTube counts the tubes of every tray already written, across containers.
			int indexTray = 0;
			int indexTube = 0;

			// Each column is widthTray + 4*gap = 15 units wide, and slot rows are heightTray + gap
			// = 8.5 apart.
			double widthTray = 13.0;
			double heightTray = 8.0;
			double gap = 0.5;

			// Height of three stacked slots plus two gaps: 3*8 + 2*0.5 = 25.
			double totalLengthR60 = (3.0) * (heightTray) + (2) * (gap);

			try {
				foreach (string name in m_virInstService.GetTrayContainerNames()) {
					indexTray++;
					// Outer rectangle, which for the second container runs from x 15 to 29 and y 0
					// to 26 (25 + 2*0.5). Doubled braces in the format string become literal
					// braces in the output.
					sb.AppendFormat (cultureInfo, "tray{{\"{0}\";fillcol{{1.0;1.0;1.0}};form{{rect;{1};{2};{3};{4}}}}};", name, (indexTray - 1) * (widthTray + 4 * gap), 0, widthTray + 2 * gap + (indexTray - 1) * (widthTray + 4 * gap), (totalLengthR60) + 2 * gap);

					foreach (var tray in m_virInstService.GetTraysForContainerName(name))
					{
						// Unboxing casts: Count, and SlotIndex where it is used in arithmetic,
						// must be stored as boxed int, or the exception aborts the whole
						// description.
						int count = (int)tray.Parameters["Count"];

						object slotIndex = tray.Parameters ["SlotIndex"];
						object slotName = tray.Parameters["SlotName"];
						object trayType = tray.Parameters["TrayType"];
						object trayname = tray.Parameters["Name"];

						object itemTrayVialTypeName = tray.Parameters ["TrayVialTypeName"];

						// object.Equals with a string literal matches only a string parameter with
						// exactly that case-sensitive text. Unmatched types fall through to the
						// generic last branch. A slot-based entry such as this one, for slot 2 in
						// the first column, gets x 0.5 to 13.5 and y 9.0 to 17.0.
						if (trayType.Equals ("VT54")) {
							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;1.0;1.0}};rect{{9;6;{7};{8};{9};{10};enum{{SawH;{11}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											1.375 /*vialradius*/,
											1.2 /*vialmin*/,
											indexTube + 1
							);
						} else if (trayType.Equals ("R60")) {

							// R60 spans the full column height (y 0.5 to 25.5) instead of one
							// slot, so slotIndex is not used in its name or geometry.
							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1}\";form{{rect;{2};{3};{4};{5}}};tubes{{form{{elli;2.0;2.0}};rect{{dtov;6;10;{6};1.0;2.0;2.3;enum{{SawV;{7}}}}}}}}};",
										trayType,
										name,
										(gap) + (indexTray - 1) * (widthTray + 4 * gap),
										(gap),
										(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
										(gap) + (totalLengthR60),
										1 + (indexTray - 1) * (widthTray + 4 * gap),
										indexTube + 1
							);
						} else if (trayType.Equals ("R32 LiqCooled")) {
							// R32 LiqCooled is inset on both sides and covers three quarters of
							// the height. In the first column it runs from x 2.0 to 12.0 and y 0.5
							// to 19.25 (0.5 + 0.75*25).
							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1}\";form{{rect;{2};{3};{4};{5}}};tubes{{form{{elli;2.0;2.0}};rect{{4;8;{6};1.0;2.3;2.25;enum{{SawV;{7}}}}}}}}};",
										trayType,
										name,
										(4 * gap) + (indexTray - 1) * (widthTray + 4 * gap),
										(gap),
										(-2 * gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
										(gap) + (0.75 * totalLengthR60),
										2.5 + (indexTray - 1) * (widthTray + 4 * gap),
										indexTube + 1
							);
						} else if (trayType.Equals ("MTP96ITSP") || trayType.Equals ("DWP96") || trayType.Equals ("DWP96ITSP") || trayType.Equals ("ITSP96") || trayType.Equals ("MTP96")) {
							// These five plate types share one layout with a 12 by 8 tube grid
							// inside a single slot.
							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0.75;0.75}};rect{{12;8;{7};{8};{9};{10};enum{{SawH;{11}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											1.025 /*vialradius*/,
											0.9 /*vialmin*/,
											indexTube + 1
							);
						} else if (trayType.Equals ("VT15")) {
							//VT15 tray is not supported!!!, should only appear in not used "second plane" of LC pod

							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;2.0;2.0}};rect{{5;3;{7};{8};{9};{10};enum{{SawH;{11}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											2.5 /*vialradius*/,
											2.5 /*vialmin*/,
											indexTube + 1
							);
						} else if (trayType.Equals ("VT12")) {
							//VT12 tray is not supported!!!, should only appear in not used "second plane" of LC pod

							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;2.2;2.2}};rect{{4;3;{7};{8};{9};{10};enum{{SawH;{11}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											3.2 /*vialradius*/ ,
											2.4 /*vialmin*/,
											indexTube + 1
							);
						} else if (trayType.Equals ("VT70")) {
							//VT70 tray is not supported!!!, should only appear in not used "second plane" of LC pod

							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0.8;0.8}};rect{{10;7;{7};{8};{9};{10};enum{{SawH;{11}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											1.25 /*vialradius*/ ,
											1.025 /*vialmin*/,
											indexTube + 1
							);
						} else if (trayType.Equals ("MTP384")) {
							//MTP384 tray... just used ahead of Auxiliary syringe pump

							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0.4;0.4}};rect{{24;16;{7};{8};{9};{10};enum{{SawH;{11}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											0.5 /*vialradius*/ ,
											0.4375 /*vialmin*/,
											indexTube + 1
							);
						} else {
							// Unknown types get one row of count tubes, with zeros for the tube
							// shape and the last two grid values. The numbering still advances
							// normally.
							sb.AppendFormat (cultureInfo, "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0;0}};rect{{{7};1;{8};{9};{10};{11};enum{{SawH;{12}}}}};}}}};",
											trayType,
											name,
											slotIndex,
											(gap) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + ((int)slotIndex - 1) * (heightTray + gap),
											(gap) + (widthTray) + (indexTray - 1) * (widthTray + 4 * gap),
											(gap) + (heightTray) + ((int)slotIndex - 1) * (heightTray + gap),
											count,
											1 + (indexTray - 1) * (widthTray + 4 * gap),
											1 + ((int)slotIndex - 1) * (heightTray + gap),
											0 ,
											0 ,
											indexTube + 1
							);
						}

						// Advances by this tray's Count whatever its type. For example, a first
						// tray with Count 54 makes the next tray's numbering start at 55.
						indexTube += count;
					}
				}

				// Reached only when every tray was formatted; after an exception the builder's
				// content is discarded.
				trayDescription = sb.ToString ();
			} catch( Exception exception ) {
				LogUtility.LogError( exception );

			}
			// Null tells the caller that building the description failed.
			return trayDescription;
		}
	}
}
