/*
 * Holds the display state of one smart tool: its ToolViewModel, a visibility flag, a parent object
 * and a sort index derived from the display location text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Source.ViewModel
{
    /// <summary>
    /// SmartToolViewModel holds the information to display one SmartTool.
    /// </summary>
    public class SmartToolViewModel : ViewModelBase
    {
        #region Attributes
        
        private ToolViewModel tool;
        /// <summary>
        /// With the empty default, the sort index is 99.
        /// </summary>
        private string displayLocation = string.Empty;
        private int sortIndex = 99;

        #endregion

        #region Ctor
        public SmartToolViewModel()
        {
            tool = new ToolViewModel();
            IsVisible = false;
        }
        #endregion

        #region Properties

        public string DisplayLocation
        {
            get
            {
                return displayLocation;
            }
            set
            {
                displayLocation = value;

                // The matching is case-sensitive and checks substrings, with "Left" tested first.
                // So "FrontLeft" gives 0, "LeftRight" gives 0, "Right" gives 1 and "Center" gives
                // 99. A null value throws here.
                if (displayLocation.Contains("Left"))
                {
                    sortIndex = 0;
                }
                else if (displayLocation.Contains("Right"))
                {
                    sortIndex = 1;
                }
                else
                {
                    sortIndex = 99;
                }
                // Only the Tool setter raises a change notification; this setter raises none for
                // DisplayLocation or SortIndex.
                Tool.UpdateLocation(displayLocation);
            }
        }

        public int SortIndex
        {
            get { return sortIndex; }
            private set
            {
                sortIndex = value;
            }
        }

        public ToolViewModel Tool
        {
            get
            {
                return tool;
            }
            set
            {
                tool = value;
                OnPropertyChanged("Tool");
            }
        }

        public bool IsVisible { get; set; }

        public IMachineObjectData Parent { get; set; }
        #endregion
    }
}
