namespace JalteRex.EmdData.Impl
{
    using System.Windows;
    using JalteRex.EmdData.Interface;
    using JalteRex.General.Interface;
    using JalteRex.Infrastructure;

    /// <summary>
    /// Represents info about fiber.
    /// </summary>
    internal class XEP_EmdFibreData : IXEP_EmdFibreData
    {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public XEP_EmdFibreData()
        {
            // Lcs and Principal are created up front, so CreateEmdElement and CreateFrom can call
            // them without null checks unless a caller replaces them with null.
            this .Flag = 0;
            this .Lcs = XEP_EmdFactory.CreateEmdLcsData();
            this .Principal = XEP_EmdFactory.CreateIEmdPrincipalData();
        }

        /// <summary>
        /// Gets value of flag.
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// Gets LCS data.
        /// </summary>
        public IXEP_EmdLcsData Lcs { get; set; }

        /// <summary>
        /// Gets "/PRINCIPAL" fibre direction data.
        /// </summary>
        public IXEP_EmdPrincipalData Principal { get; set; }

        /// <summary>
        /// Create EMD element.
        /// </summary>
        /// <returns>...</returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "Fibre";

            IXEP_EmdAttribute flagAtt = XEP_EmdFactory.CreateEmdAttribute();
            flagAtt.Name = "Flag";
            flagAtt.Value = this.Flag.ToString();
            elem.AddAttribute(flagAtt);
            // Child elements are written in a fixed order: LCS data first, then principal data.
            elem.Elements.Add(this.Lcs.CreateEmdElement());
            elem.Elements.Add(this.Principal.CreateEmdElement());

            return elem;
        }

        /// <summary>
        /// Creates fibre data from selected point.
        /// </summary>
        /// <param name="actPoint">selected point.</param>
        public void CreateFrom(Point actPoint)
        {
            // CreateFrom resets Flag to 0 and derives both the LCS and the principal data from the
            // same point.
            this.Flag = 0;
            this.Lcs.CreateFrom(actPoint);
            this.Principal.CreateFrom(actPoint);
        }
    }
}
