/*
 * Presents the section's drawing display switches and grid values for binding, and turns each
 * change into a setting-change event. The five switches start from the injected drawing settings,
 * reading one key each, while grid size and divide start at fixed values of 100 and 4. Each switch
 * setter hands SetMember a callback that publishes a payload built by one of the Toggle helpers,
 * which fan one switch out to two or four setting keys that all get the same value. The grid
 * setters publish a payload carrying only the new grid value and then raise property change. The
 * tooltip setting view model is taken from the tooltip service once and exposed as is.
 */
using ZalraVan.Model.Abstract.Setting;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Tooltip;
using RalviFen.Section.Events.Internal;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.ViewModels
{
    /// <summary>The drawing settings in the view model.</summary>
    public class XEP_DrawingSettingViewModel : XEP_ObservableObject
    {

        /// <summary>A field for changing the grid.</summary>
        private bool m_isGridShown;
        /// <summary>A field for changing the bars.</summary>
        private bool m_isBarsShown;
        /// <summary>A field for changing the stirrups.</summary>
        private bool m_isStirrupsShown;
        /// <summary>A field for changing the cover.</summary>
        private bool m_isCoverShown;
        /// <summary>A field for changing the axis.</summary>
        private bool m_isAxisShown;
        /// <summary>The grid size.</summary>
        private double m_gridSize;
        /// <summary>The grid divider.</summary>
        private double m_gridDivide;

        /// <summary>The tooltip view.</summary>
        private readonly IXEP_ToolTipSettingViewModel m_toolTipSettingViewModel;

        /// <summary>The event for the setting change.</summary>
        private readonly RalviFenEventChangeSetting m_pubChangeSetting;

        /// <summary>The <see cref="IsAxisShown"/> property name.</summary>
        private const string c_pnIsAxisShown = "IsAxisShown";
        /// <summary>The <see cref="IsGridShown"/> property name.</summary>
        private const string c_pnIsGridShown = "IsGridShown";
        /// <summary>The <see cref="IsCoverShown"/> property name.</summary>
        private const string c_pnIsCoverShown = "IsCoverShown";
        /// <summary>The <see cref="IsBarsShown"/> property name.</summary>
        private const string c_pnIsBarsShown = "IsBarsShown";
        /// <summary>The <see cref="IsStirrupsShown"/> property name.</summary>
        private const string c_pnIsStirrupsShown = "IsStirrupsShown";
        /// <summary>The <see cref="GridSize"/> property name.</summary>
        private const string c_pnGridSize = "GridSize";
        /// <summary>The <see cref="GridDivide"/> property name.</summary>
        private const string c_pnGridDivide = "GridDivide";

        /// <summary>Initializes a new instance of the <see cref="XEP_DrawingSettingViewModel"/> class.</summary>
        public XEP_DrawingSettingViewModel(IXEP_DrawingSettings drawingSetting, IRalviFenToolTipService toolTipService, IXEP_EventResolver<RalviFenEventChangeSetting> resChangeSetting)
        {

            // Only the first key of each group is read back: the horizontal axis key stands for
            // all four keys that ToggleAxis writes, so each switch's start state assumes its group
            // was kept in step. The fields are assigned directly rather than through the
            // properties, so construction publishes no events.
            this.m_isGridShown = drawingSetting.HelpersSetting["OBVOLOR_DrawFramework_entity4DrawGridLines"].IsOn;
            this.m_isBarsShown = drawingSetting.HelpersSetting["OBVOLOR_DrawFramework_entity4DrawBarLayers"].IsOn;
            this.m_isStirrupsShown = drawingSetting.HelpersSetting["OBVOLOR_DrawFramework_entity4DrawStirrups"].IsOn;
            this.m_isCoverShown = drawingSetting.HelpersSetting["OBVOLOR_DrawFramework_entity4DrawCoverRectangle"].IsOn;
            this.m_isAxisShown = drawingSetting.HelpersSetting["OBVOLOR_DrawFramework_entity4DrawHorizontalAxis"].IsOn;
            // Grid values are not read from drawingSetting; they keep these fixed values until a
            // setter replaces them.
            this.m_gridSize = 100d;
            this.m_gridDivide = 4d;

            // Resolved once and reused by every setter; resolving after the fields are set is
            // harmless because nothing in the constructor publishes.
            this.m_pubChangeSetting = resChangeSetting.Resolve();
            this.m_toolTipSettingViewModel = toolTipService.SettingViewModel;
        }

        /// <summary>Access to tooltip settings.</summary>
        public IXEP_ToolTipSettingViewModel SettingViewModel
        {
            // Returns the instance captured at construction, so a later change to the tooltip
            // service's SettingViewModel is not seen here.
            get { return this.m_toolTipSettingViewModel; }
        }

        /// <summary>Access to axis setting.</summary>
        public bool IsAxisShown
        {
            get { return this.m_isAxisShown; }
            set
            {
                // The equality result, the publishing callback and the property name all go to the
                // base class's SetMember. The callback captures value, so the payload carries the
                // incoming flag rather than re-reading the field. For example, assigning false
                // builds one payload whose four axis items all hold false.
                SetMember(ref value, ref this.m_isAxisShown, this.m_isAxisShown == value, null, () => 
                {
                    this.m_pubChangeSetting.Publish(ToggleAxis(value));
                 }, c_pnIsAxisShown); 
            }
        }
        /// <summary>Access to grid setting.</summary>
        public bool IsGridShown
        {
            get { return this.m_isGridShown; }
            set
            {
                // Grid toggling also covers the grid line text key, so each payload carries two
                // items.
                SetMember(ref value, ref this.m_isGridShown, this.m_isGridShown == value, null, () =>
                {
                    this.m_pubChangeSetting.Publish(ToggleGrid(value));
                }, c_pnIsGridShown);
            }
        }
        /// <summary>Access to cover setting.</summary>
        public bool IsCoverShown
        {
            get { return this.m_isCoverShown; }
            set
            {
                // One switch drives both the cover rectangle and the cover circle, each with its
                // text key, so each payload carries four items.
                SetMember(ref value, ref this.m_isCoverShown, this.m_isCoverShown == value, null, () =>
                {
                    this.m_pubChangeSetting.Publish(ToggleCover(value));
                }, c_pnIsCoverShown);
            }
        }
        /// <summary>Access to bars setting.</summary>
        public bool IsBarsShown
        {
            get { return this.m_isBarsShown; }
            set
            {
                // Layered bars and free bars share this switch, so hiding bars also hides free
                // bars in the same payload.
                SetMember(ref value, ref this.m_isBarsShown, this.m_isBarsShown == value, null, () =>
                {
                    this.m_pubChangeSetting.Publish(ToggleBars(value));
                }, c_pnIsBarsShown);
            }
        }
        /// <summary>Access to stirrups setting.</summary>
        public bool IsStirrupsShown
        {
            get { return this.m_isStirrupsShown; }
            set
            {
                // Stirrups follow the same pattern as bars, with free stirrups included in the
                // same payload.
                SetMember(ref value, ref this.m_isStirrupsShown, this.m_isStirrupsShown == value, null, () =>
                {
                    this.m_pubChangeSetting.Publish(ToggleStirrups(value));
                }, c_pnIsStirrupsShown);
            }
        }
        /// <summary>The grid size value.</summary>
        public double GridSize
        {
            get
            {
                return this.m_gridSize;
            }
            set
            {
                // There is no equality or range check here, so every assignment publishes and
                // notifies, including one that repeats the current value. Zero and negative sizes
                // pass through unchanged.
                this.m_gridSize = value;

                // Only GridSize is assigned and no items are added to Setting, so receivers get no
                // toggle items in this event.
                this.m_pubChangeSetting.Publish(new RalviFenEventChangeSettingPayload()
                {
                    GridSize = this.m_gridSize
                });

                // Property change is raised only after the publish call returns.
                RaisePropertyChanged(c_pnGridSize);
            }
        }
        /// <summary>The grid devider value.</summary>
        public double GridDivide
        {
            get
            {
                return this.m_gridDivide;
            }
            set
            {
                // Mirrors GridSize: there is no check, the value is always published, and only
                // GridDivide is assigned on the payload.
                this.m_gridDivide = value;

                this.m_pubChangeSetting.Publish(new RalviFenEventChangeSettingPayload()
                {
                    GridDivide = this.m_gridDivide
                });

                RaisePropertyChanged(c_pnGridDivide);
            }
        }

        /// <summary>
        /// Builds a new four-item payload on each call: the horizontal and vertical axis lines plus
        /// their two text keys, all set to value, so no payload is shared between events.
        /// </summary>
        private RalviFenEventChangeSettingPayload ToggleAxis(bool value)
        {
            RalviFenEventChangeSettingPayload payload = new RalviFenEventChangeSettingPayload();

            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawHorizontalAxis",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawVerticalAxis",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawVerticalAxisText",
                SettingValue = value
            });

            return payload;
        }

        /// <summary>
        /// Two items: the grid lines and their text.
        /// </summary>
        private RalviFenEventChangeSettingPayload ToggleGrid(bool value)
        {
            RalviFenEventChangeSettingPayload payload = new RalviFenEventChangeSettingPayload();

            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawGridLines",
                SettingValue = value,
            });
            
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawGridLinesText",
                SettingValue = value,
            });

            return payload;
        }

        /// <summary>
        /// Four items, covering the cover rectangle and the cover circle, each with its text key.
        /// </summary>
        private RalviFenEventChangeSettingPayload ToggleCover(bool value)
        {
            RalviFenEventChangeSettingPayload payload = new RalviFenEventChangeSettingPayload();

            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawCoverRectangle",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawCoverRectangleText",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawCoverCircle",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawCoverCircleText",
                SettingValue = value,
            });

            return payload;
        }

        /// <summary>
        /// Four items: the bar layers, their text, their circle text and the free bars.
        /// </summary>
        private RalviFenEventChangeSettingPayload ToggleBars(bool value)
        {
            RalviFenEventChangeSettingPayload payload = new RalviFenEventChangeSettingPayload();

            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawBarLayers",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawBarLayersText",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawBarLayersCircleText",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawFreeBars",
                SettingValue = value,
            });

            return payload;
        }

        /// <summary>
        /// Four items: the stirrups, their text, their circle text and the free stirrups.
        /// </summary>
        private RalviFenEventChangeSettingPayload ToggleStirrups(bool value)
        {
            RalviFenEventChangeSettingPayload payload = new RalviFenEventChangeSettingPayload();

            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawStirrups",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawStirrupsText",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawStirrupsCircleText",
                SettingValue = value,
            });
            payload.Setting.Add(new RalviFenEventChangeSettingPayloadItem()
            {
                SettingKey = "OBVOLOR_DrawFramework_entity4DrawFreeStirrups",
                SettingValue = value,
            });

            return payload;
        }
    }
}
