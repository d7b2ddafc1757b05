/*
 * Defines rack, tray and cooled or heated tray types, each numbered from 0 in declaration order.
 */
namespace Brimerel.TriPlusII.DataObjects
{
    public enum eRackType
    {
        None,
        VT_15,
        VT_200,
        VT_21,
        VT_32,
        VT_32_30C,
        VT_54,
        VT_60,
        VT_70,
        VT_78,
        VT_98
    };

    public enum eTrayType
    {
        Tray,
        Standard,
        Large_Volume
    };

    public enum eCooledHeatedTrayType
    {
        None,
        Primary,
        Secondary,
        /// <summary>
        /// Primary_Secondary is 3, the sum of Primary (1) and Secondary (2).
        /// </summary>
        Primary_Secondary
    };
}
