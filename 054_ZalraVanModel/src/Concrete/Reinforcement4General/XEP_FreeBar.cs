/*
 * A free reinforcement bar at point (Y, Z), with area, diameter, material, detailing type and the
 * ID of the shape that owns it. A new bar has no owner and an ID of -1.
 */
using System;
using PrideLor.SharedInterface;
using XEP_DrawFramework.Shared.Infrastructure;
using ZalraVan.Model.Abstract.Reinforcement4General;

namespace ZalraVan.Model.Concrete.Reinforcement4General
{
    class XEP_FreeBar: IXEP_FreeBar
    {
        public XEP_FreeBar()
        {
            // Stays -1 until XEP_FreeBars.CreateBars sets it to the ID of that collection.
            OwnerShapeID = -1;
            Y = 0;
            Z = 0;
            Area = 0;
            Diameter = 0;
            Name = String.Empty;
            MaterialName = String.Empty;
            ID = -1;
            DetailingType = XEP_eDetailingTypeBars.eNo;
        }

        public override string ToString()
        {
            // Leaves out MaterialName, OwnerShapeID and DetailingType, and shows only identity,
            // size and position.
            return "ID: " + ID.ToString() + "|Name: " + Name + "|Diam: " + Diameter.ToString() + "|Area: " + Area.ToString() +
                "|Y: " + Y.ToString() + "|Z: " + Z.ToString();
        }

        public int OwnerShapeID { get; set; }
        public String Name { get; set; }
        public Double Y { get; set; }
        public Double Z { get; set; }
        public Double Area { get; set; }
        public Double Diameter { get; set; }
        public String MaterialName { get; set; }
        public Int32 ID { get; set; }
        public XEP_eDetailingTypeBars DetailingType { get; set; }
    }
}
