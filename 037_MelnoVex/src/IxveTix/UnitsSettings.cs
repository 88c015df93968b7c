/*
 * Holds, for each dimension, a unit choice and a display digit count for metric and imperial
 * output. SettingsUnit pairs an integer Value and NumberOfDigits with a culture. UnitsSettings
 * declares one slot per dimension and a culture snapshot, and the two subclasses assign every slot
 * in their constructors. Units reads these slots by name to build its converters. The culture is
 * cloned from the current thread's culture on first read, so all slots of one settings object
 * share that single snapshot.
 */
using System;
using System.Globalization;
using System.Threading;

namespace IxveTix
{
    /// <summary>
    /// Mutable holder; the same instance can be referenced by several Units entries, so changing it
    /// affects all of them.
    /// </summary>
    public class SettingsUnit : ICloneable
    {
        /// <summary>
        /// Leaves Value and NumberOfDigits at 0 and the culture null.
        /// </summary>
        public SettingsUnit()
        {
        }

        /// <summary>
        /// Copies both integers and the culture reference; the CultureInfo object itself is shared,
        /// not cloned.
        /// </summary>
        public SettingsUnit(SettingsUnit settingsUnit)
        {
            Value = settingsUnit.Value;
            NumberOfDigits = settingsUnit.NumberOfDigits;
            DocumentCultureInfo = settingsUnit.DocumentCultureInfo;
        }

        /// <summary>
        /// Arguments come in the order culture, digits, value: new SettingsUnit(c, 3, 5) gives
        /// NumberOfDigits 3 and Value 5.
        /// </summary>
        public SettingsUnit(
            CultureInfo documentCultureInfo,
            int numberOfDigits,
            int value)
        {
            Value = value;
            NumberOfDigits = numberOfDigits;
            DocumentCultureInfo = documentCultureInfo;
        }

        public int Value { get; set; }
        public int NumberOfDigits { get; set; }

        /// <summary>
        /// Assigned only by the constructors; Clone keeps the source's culture reference.
        /// </summary>
        public CultureInfo DocumentCultureInfo { get; private set; }

        /// <summary>
        /// Returns object, so callers cast the result back to SettingsUnit.
        /// </summary>
        public object Clone() => new SettingsUnit(this);
    }

    /// <summary>
    /// Slots are null until a subclass constructor assigns them, and the public setters let callers
    /// replace single slots later.
    /// </summary>
    public abstract class UnitsSettings
    {
        public SettingsUnit ANGLED { get; set; }
        public SettingsUnit ANGLE { get; set; }

        public SettingsUnit LCROSSD { get; set; }
        public SettingsUnit LCROSS { get; set; }

        public SettingsUnit LSTRUCTD { get; set; }
        public SettingsUnit LSTRUCT { get; set; }

        public SettingsUnit STATION { get; set; }

        public SettingsUnit TEMP { get; set; }

        public SettingsUnit AREINF { get; set; }
        public SettingsUnit ASTRAND { get; set; }

        public SettingsUnit EMOD { get; set; }
        public SettingsUnit STRESS { get; set; }
        public SettingsUnit TSTRESS { get; set; }
        public SettingsUnit RSTRESS { get; set; }

        public SettingsUnit FORCE { get; set; }
        public SettingsUnit MOMENT { get; set; }
        public SettingsUnit DEVIATION { get; set; }
        public SettingsUnit LSMALL { get; set; }
        public SettingsUnit TLSMALL { get; set; }
        public SettingsUnit RLSMALL { get; set; }

        public SettingsUnit GAMMA { get; set; }
        public SettingsUnit ACC { get; set; }

        public SettingsUnit WEIGHT { get; set; }

        public SettingsUnit TIME { get; set; }
        public SettingsUnit AXIAL_STIFFNESS { get; set; }
        public SettingsUnit BENDING_STIFFNESS { get; set; }

        public SettingsUnit PERCEN { get; set; }
        public SettingsUnit UTIL { get; set; }
        public SettingsUnit STRAIN { get; set; }
        public SettingsUnit COEFF { get; set; }

        public SettingsUnit LCRACK { get; set; }

        public SettingsUnit LDEFLECTION { get; set; }

        public SettingsUnit WEIGHTVOLUME { get; set; }


        public SettingsUnit VALUESETTINGS { get; set; }

        /// <summary>
        /// The clone is taken on first read and then kept, so later changes to the thread culture
        /// do not reach these settings. The subclass constructors trigger that first read, so the
        /// snapshot is the culture of the constructing thread.
        /// </summary>
        public CultureInfo DocumentCultureInfo
        {
            get
            {
                _documentCultureInfo ??= (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();

                return _documentCultureInfo;
            }
        }

        private CultureInfo _documentCultureInfo;
    }

    public class MetricUnitsSettings : UnitsSettings
    {
        /// <summary>
        /// Every line passes digits before value. For example LSMALL gets 0 digits and Value 6, and
        /// STRESS gets 2 digits and Value 4.
        /// </summary>
        public MetricUnitsSettings()
        {
            ANGLED = new SettingsUnit(DocumentCultureInfo, 1, 1);
            ANGLE = new SettingsUnit(DocumentCultureInfo, 3, 3);

            // LCROSSD and LCROSS get different values here (5 and 6). Units also builds its
            // LCROSSD2 to LCROSSD_1 and LCROSS2 to LCROSS4 entries from these two slots.
            LCROSSD = new SettingsUnit(DocumentCultureInfo, 3, 5);
            LCROSS = new SettingsUnit(DocumentCultureInfo, 1, 6);

            LSTRUCTD = new SettingsUnit(DocumentCultureInfo, 2, 5);
            LSTRUCT = new SettingsUnit(DocumentCultureInfo, 3, 5);

            STATION = new SettingsUnit(DocumentCultureInfo, 2, 5);

            TEMP = new SettingsUnit(DocumentCultureInfo, 1, 2);

            AREINF = new SettingsUnit(DocumentCultureInfo, 1, 3);
            ASTRAND = new SettingsUnit(DocumentCultureInfo, 0, 3);


            EMOD = new SettingsUnit(DocumentCultureInfo, 2, 5);
            STRESS = new SettingsUnit(DocumentCultureInfo, 2, 4);
            TSTRESS = new SettingsUnit(DocumentCultureInfo, 2, 4);
            RSTRESS = new SettingsUnit(DocumentCultureInfo, 2, 4);

            FORCE = new SettingsUnit(DocumentCultureInfo, 1, 2);
            MOMENT = new SettingsUnit(DocumentCultureInfo, 1, 2);
            DEVIATION = new SettingsUnit(DocumentCultureInfo, 5, 1);
            LSMALL = new SettingsUnit(DocumentCultureInfo, 0, 6);
            TLSMALL = new SettingsUnit(DocumentCultureInfo, 0, 6);
            RLSMALL = new SettingsUnit(DocumentCultureInfo, 0, 6);

            GAMMA = new SettingsUnit(DocumentCultureInfo, 0, 3);
            ACC = new SettingsUnit(DocumentCultureInfo, 2, 1);
            WEIGHT = new SettingsUnit(DocumentCultureInfo, 1, 0);

            TIME = new SettingsUnit(DocumentCultureInfo, 0, 4);

            AXIAL_STIFFNESS = new SettingsUnit(DocumentCultureInfo, 0, 0);
            BENDING_STIFFNESS = new SettingsUnit(DocumentCultureInfo, 0, 0);

            PERCEN = new SettingsUnit(DocumentCultureInfo, 1, 0);
            UTIL = new SettingsUnit(DocumentCultureInfo, 1, 1);
            STRAIN = new SettingsUnit(DocumentCultureInfo, 2, 1);
            COEFF = new SettingsUnit(DocumentCultureInfo, 3, 0);

            LCRACK = new SettingsUnit(DocumentCultureInfo, 3, 6);

            LDEFLECTION = new SettingsUnit(DocumentCultureInfo, 1, 6);

            WEIGHTVOLUME = new SettingsUnit(DocumentCultureInfo, 1, 3);

            VALUESETTINGS = new SettingsUnit(DocumentCultureInfo, 0, 0);
        }
    }

    public class ImperialUnitsSettings : UnitsSettings
    {
        /// <summary>
        /// Assigns the same set of slots as the metric constructor with its own digit and value
        /// pairs. For example, STRESS gets 2 digits with Value 8, where metric uses 2 and 4.
        /// </summary>
        public ImperialUnitsSettings()
        {
            ANGLED = new SettingsUnit(DocumentCultureInfo, 1, 1);
            ANGLE = new SettingsUnit(DocumentCultureInfo, 3, 3);

            // Unlike metric, LCROSSD and LCROSS share the same pair here, 2 digits and Value 4.
            LCROSSD = new SettingsUnit(DocumentCultureInfo, 2, 4);
            LCROSS = new SettingsUnit(DocumentCultureInfo, 2, 4);

            LSTRUCTD = new SettingsUnit(DocumentCultureInfo, 2, 4);
            LSTRUCT = new SettingsUnit(DocumentCultureInfo, 2, 4);

            STATION = new SettingsUnit(DocumentCultureInfo, 2, 4);

            TEMP = new SettingsUnit(DocumentCultureInfo, 1, 2);

            AREINF = new SettingsUnit(DocumentCultureInfo, 2, 5);
            ASTRAND = new SettingsUnit(DocumentCultureInfo, 2, 5);

            EMOD = new SettingsUnit(DocumentCultureInfo, 1, 8);
            STRESS = new SettingsUnit(DocumentCultureInfo, 2, 8);
            TSTRESS = new SettingsUnit(DocumentCultureInfo, 2, 8);
            RSTRESS = new SettingsUnit(DocumentCultureInfo, 2, 8);

            FORCE = new SettingsUnit(DocumentCultureInfo, 1, 4);
            MOMENT = new SettingsUnit(DocumentCultureInfo, 2, 5);
            DEVIATION = new SettingsUnit(DocumentCultureInfo, 5, 3);
            LSMALL = new SettingsUnit(DocumentCultureInfo, 2, 4);
            TLSMALL = new SettingsUnit(DocumentCultureInfo, 2, 4);
            RLSMALL = new SettingsUnit(DocumentCultureInfo, 2, 4);


            GAMMA = new SettingsUnit(DocumentCultureInfo, 1, 4);
            ACC = new SettingsUnit(DocumentCultureInfo, 2, 2);
            WEIGHT = new SettingsUnit(DocumentCultureInfo, 1, 1);

            TIME = new SettingsUnit(DocumentCultureInfo, 0, 4);

            AXIAL_STIFFNESS = new SettingsUnit(DocumentCultureInfo, 0, 1);
            BENDING_STIFFNESS = new SettingsUnit(DocumentCultureInfo, 0, 1);

            PERCEN = new SettingsUnit(DocumentCultureInfo, 1, 0);
            UTIL = new SettingsUnit(DocumentCultureInfo, 1, 0);
            STRAIN = new SettingsUnit(DocumentCultureInfo, 2, 1);
            COEFF = new SettingsUnit(DocumentCultureInfo, 3, 0);

            LCRACK = new SettingsUnit(DocumentCultureInfo, 3, 4);
            LDEFLECTION = new SettingsUnit(DocumentCultureInfo, 1, 4);

            WEIGHTVOLUME = new SettingsUnit(DocumentCultureInfo, 3, 2);

            VALUESETTINGS = new SettingsUnit(DocumentCultureInfo, 0, 0);
        }
    }
}
