using System;
using System.Collections.Generic;
using PrideLor.Exceptions;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Helpers;
using JalteRex.Infrastructure;
using JalteRex.ResTrans;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// Represents the class for zone of stirrups loaded from the EMD file
    /// </summary>
    internal class XEP_EmdStirrupZoneData4Stirrups : XEP_EmdStirrupZoneData, IXEP_EmdStirrupZoneData
    {
        /// <summary>
        /// The tool is passed in by the caller, and Update overwrites its Stirrups list before
        /// every lookup, so it holds only the zone last passed to Update.
        /// </summary>
        private readonly XEP_StirrupsSpacingTool m_spacingTool;

        /// <summary>
        /// Creates new instance
        /// </summary>
        /// <param name="spacingTool">Pointer to the spacing tool</param>
        public XEP_EmdStirrupZoneData4Stirrups(XEP_StirrupsSpacingTool spacingTool)
        {
            // Calls the base Clear directly, so the override here does not run during
            // construction; the list is created on the next line instead.
            base.Clear();
            Stirrups = new List<IXEP_EmdStirrupData>();
            m_spacingTool = spacingTool;
        }

        /// <summary>
        /// Stirrups
        /// </summary>
        public List<IXEP_EmdStirrupData> Stirrups { get; set; }

        #region IXEP_EmdStirrupZoneData
        /// <summary>
        /// Updates input values from the EMD infomation
        /// </summary>
        /// <param name="sectionPos">The serviteability section position defining the zone of the stirrups</param>
        /// <param name="zoneInput">Input values of the zone</param>
        public override void Update(double sectionPos, IXEP_StirrupZoneIO zoneInput)
        {
            base.Update(sectionPos, zoneInput);

            // Must be set on every call, because the tool's stirrup list could belong to another
            // zone from an earlier call.
            m_spacingTool.Stirrups = Stirrups;

            IXEP_EmdStirrupData stirrup = m_spacingTool.FindNearestStirrup(sectionPos);
            // With no stirrup found, only spacing and diameter are zeroed; IsUniformSpacing and
            // Multiply keep whatever zoneInput already held.
            if (stirrup == null)
            {
                zoneInput.Spacing = 0;
                zoneInput.StirrupDiameter = 0;
            }
            else
            {
                zoneInput.Spacing = stirrup.Dss;
                zoneInput.StirrupDiameter = stirrup.D;
                zoneInput.IsUniformSpacing = m_spacingTool.IsUniformSpacing(stirrup);
                zoneInput.Multiply = stirrup.Multiply;
            }

            zoneInput.RefMaterial = Material;
            zoneInput.Mandrel = Coeff;
            zoneInput.ZoneID = ZoneID;
        }

        /// <summary>
        /// Creates input from external values
        /// </summary>
        /// <param name="zoneInput">The input to be created</param>
        /// <param name="sectionPos">Serviceability section position</param>
        /// <param name="zoneBeg">Beginning of the zone</param>
        /// <param name="zoneEnd">End of the zone</param>
        /// <param name="zoneID">ID of the reinforcement in the zone</param>
        public override void CreateFrom(IXEP_StirrupZoneIO zoneInput, double sectionPos, double zoneBeg, double zoneEnd, int zoneID)
        {
            base.CreateFrom(zoneInput, sectionPos, zoneBeg, zoneEnd, zoneID);
            // Must run after the base call, which receives the zone bounds, because CreateStirrups
            // reads ZoneBeg and ZoneEnd.
            CreateStirrups(zoneInput, sectionPos);
        }
        #endregion

        #region IXEP_EmdElemConvertor

        /// <summary>
        /// Creates an EmdElement from current instance
        /// </summary>
        /// <returns>The EmdElement</returns>
        public override IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement result = base.CreateEmdElement();

            // Stirrups are written as children in list order, which is the order
            // CreateFromEmdElement reads them back in.
            foreach (IXEP_EmdStirrupData stg in Stirrups)
            {
                result.Elements.Add(stg.CreateEmdElement());
            }

            return result;
        }

        /// <summary>
        /// Creates an instance from an EmdElement
        /// </summary>
        /// <param name="elem">The input EmdElement</param>
        public override void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Without this reset, reading an element a second time would append to the stirrups
            // from the first read.
            Clear();
            base.CreateFromEmdElement(elem);
            
            foreach (IXEP_EmdElement child in elem.Elements)
            {
                if (child.Name == "Stirrup")
                {
                    IXEP_EmdStirrupData stirrup = XEP_EmdFactory.CreateEmdStirrupData();
                    stirrup.CheckElemStructure(child, "Reinforcement.emd");
                    stirrup.CreateFromEmdElement(child);
                    Stirrups.Add(stirrup);
                }
                else
                {
                    // Any child other than "Stirrup" throws, and stirrups already added from
                    // earlier children stay in the list.
                    XEP_Exceptions.Throw<InvalidOperationException>(Resources.INVALID_ELEM + child.Name);
                }
            }
        }
        #endregion

        #region Non-public methods
        /// <summary>
        /// Clears the instance
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            Stirrups = new List<IXEP_EmdStirrupData>();
        }

        /// <summary>
        /// Creates the stirrups for the zone
        /// </summary>
        /// <param name="zoneInput">The IO of the zone</param>
        /// <param name="sectionPos">Serviceability section position</param>
        private void CreateStirrups(IXEP_StirrupZoneIO zoneInput, double sectionPos)
        {
            Stirrups = new List<IXEP_EmdStirrupData>();

            // Zero or negative spacing gives an empty list; a spacing of zero would otherwise
            // never move the position, and the loop would never end.
            if (zoneInput.Spacing <= 0)
            {
                return;
            }

            // Layout starts from the zone end nearer the section, so any shorter leftover interval
            // falls at the far end.
            double zoneLength = Math.Abs(ZoneBeg - ZoneEnd);
            // In the first half of the zone
            if (sectionPos < ZoneBeg + zoneLength / 2)
            {
                CreateStirrupsFromBegin(zoneInput);
            }
            else
            {
                CreateStirrupsFromEnd(zoneInput);
            }
        }

        /// <summary>
        /// Creates the stirrups from the beginning of the zone
        /// </summary>
        /// <param name="zoneInput">IO of the zone</param>
        private void CreateStirrupsFromBegin(IXEP_StirrupZoneIO zoneInput)
        {
            double halfSpacing = zoneInput.Spacing / 2;
            // The first distructness must be spacing / 2 from the beg of the zone
            double actStirrupDx = ZoneBeg + halfSpacing;

            // Only centres strictly inside the zone get a stirrup. Example: zone 0..1 with spacing
            // 0.3 gives centres 0.15, 0.45 and 0.75; 1.05 is not placed.
            while (actStirrupDx < ZoneEnd)
            {
                DoOneStep(actStirrupDx, halfSpacing, zoneInput.StirrupDiameter, zoneInput.Multiply);

                actStirrupDx += zoneInput.Spacing;
            }
        }

        /// <summary>
        /// Creates the stirrups from the end of the zone
        /// </summary>
        /// <param name="zoneInput">IO of the zone</param>
        private void CreateStirrupsFromEnd(IXEP_StirrupZoneIO zoneInput)
        {
            double halfSpacing = zoneInput.Spacing / 2;
            // The last distructness must be spacing / 2 from the end of the zone
            double actStirrupDx = ZoneEnd - halfSpacing;

            while (actStirrupDx > ZoneBeg)
            {
                DoOneStep(actStirrupDx, halfSpacing, zoneInput.StirrupDiameter, zoneInput.Multiply);

                actStirrupDx -= zoneInput.Spacing;
            }
        }

        /// <summary>
        /// Each stirrup covers half a spacing on each side of its centre, clipped to the zone
        /// bounds.
        /// </summary>
        private void DoOneStep(double actStirrupDx, double halfSpacing, double diam, int multiply)
        {
            IXEP_EmdStirrupData stg = XEP_EmdFactory.CreateEmdStirrupData();
            stg.DsL = actStirrupDx - halfSpacing;
            if (stg.DsL < ZoneBeg)
            { 
                stg.DsL = ZoneBeg; 
            }
            stg.DsR = actStirrupDx + halfSpacing;
            if (stg.DsR > ZoneEnd)
            { 
                stg.DsR = ZoneEnd; 
            }
            // Dss is the clipped width, so an end stirrup can report less than the entered
            // spacing. Example: zone 0..0.7 with spacing 0.4 gives centres 0.2 and 0.6; the second
            // gets DsL 0.4 and DsR 0.8, which is clipped to 0.7, so Dss is 0.3. Update later
            // returns Dss as the zone spacing.
            stg.Dss = stg.DsR - stg.DsL;
            stg.DX = actStirrupDx;
            stg.D = diam;
            stg.Multiply = multiply;
            Stirrups.Add(stg);
        }
        #endregion
    }
}
