/*
 * Supplies the fixed set of reinforced test sections used by the extreme tests. Each named
 * property builds a fresh CalcData pairing a section from ReinfSectModelTestCreatorEC2 with a
 * name, and Data gathers twelve of them into an array that Run methods iterate.
 */
using GALVENO.Common;
using GALVENO.DataModel;
using GALVENO.Geometry.Tests.TestLines;
using GALVENO.ProjectDataSource;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ReinforcedSection.Ec2;
using Material;
using System.Collections.Generic;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Pairs a reinforced section with the name that the tests put into file paths and log headers.
    /// </summary>
    public class CalcData
    {
        public IReinforcedSection ReinfSect { get; set; }
        public string Name { get; set; }
    }
    public static class Sections
    {
        /// <summary>
        /// A new array and new sections are built on every read, so each enumeration yields
        /// separate objects. ShapeO01 is defined below but is not part of this set.
        /// </summary>
        public static IEnumerable<CalcData> Data
        {
            get
            {
                return new[] {
                    Rectangle01,
                    Rectangle02,
                    ShapeT01,ShapeT02,
                    ShapeI01,ShapeI02,
                    ShapeL01,ShapeL02,
                    ShapeCrazy01,ShapeCrazy02,
                    RectangleHole01,Plate01,
                };
            }
        }

        /// <summary>
        /// The Name matches the property name. ConcreteCoreExtremeTest joins it to the model type
        /// to form file paths, so names must stay distinct to keep files apart.
        /// </summary>
        public static CalcData Rectangle01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetRectangle01(),
                    Name = "Rectangle01"

                };

            }
        }
        /// <summary>
        /// This entry is built from GetRectangleTemplate02, unlike Rectangle01, which uses
        /// GetRectangle01.
        /// </summary>
        public static CalcData Rectangle02
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetRectangleTemplate02(),
                    Name = "Rectangle02"

                };
            }
        }
        /// <summary>
        /// This entry comes from GetOnlyShapeT01, while ShapeT02 comes from GetShapeT02.
        /// </summary>
        public static CalcData ShapeT01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetOnlyShapeT01(),
                    Name = "ShapeT01"

                };
            }
        }

        public static CalcData ShapeT02
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetShapeT02(),
                    Name = "ShapeT02"

                };
            }
        }

        public static CalcData ShapeI01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetShapeI01(),
                    Name = "ShapeI01"

                };
            }
        }

        public static CalcData ShapeI02
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetShapeI02(),
                    Name = "ShapeI02"

                };
            }
        }

        public static CalcData ShapeL01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetShapeL01(),
                    Name = "ShapeL01"

                };
            }
        }

        public static CalcData ShapeL02
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetShapeL02(),
                    Name = "ShapeL02"

                };
            }
        }

        /// <summary>
        /// This property is reachable only by direct access, because Data does not list it.
        /// </summary>
        public static CalcData ShapeO01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetShapeO01(),
                    Name = "ShapeO01"

                };
            }
        }
        /// <summary>
        /// The two ShapeCrazy entries map to GetCrazyShape01 and GetCrazyShape02 on the creator.
        /// </summary>
        public static CalcData ShapeCrazy01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetCrazyShape01(),
                    Name = "ShapeCrazy01"

                };
            }
        }

        public static CalcData ShapeCrazy02
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetCrazyShape02(),
                    Name = "ShapeCrazy02"

                };
            }
        }

        /// <summary>
        /// This entry is built by GetRectangleWithHole01 and keeps the shorter name RectangleHole01
        /// for files and logs.
        /// </summary>
        public static CalcData RectangleHole01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetRectangleWithHole01(),
                    Name = "RectangleHole01"

                };
            }
        }

        /// <summary>
        /// Plate01 is the last entry in Data, so it is processed after every other section.
        /// </summary>
        public static CalcData Plate01
        {
            get
            {
                return new CalcData()
                {
                    ReinfSect = new ReinfSectModelTestCreatorEC2().GetPlate01(),
                    Name = "Plate01"

                };
            }
        }
    }
}
