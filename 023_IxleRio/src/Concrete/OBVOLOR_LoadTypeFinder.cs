using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using XEP_CheckSelector.Infrastructure.Enums;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using IxleRio.Abstract;
using XEP_SectionCheckCommonLibrary.Conventors;

namespace IxleRio.Concrete
{
    /// <summary>
    /// Works out one service type from the combination types in a load file.
    /// </summary>
    public class OBVOLOR_LoadTypeFinder : IXEP_LoadTypeFinder
    {
        private readonly IValueConverter m_convertor;
        #region public
        public OBVOLOR_LoadTypeFinder(XEP_CombiTypeConventor converter)
        {
            m_convertor = converter;
        }
        #endregion public
        #region IXEP_LoadTypeFinder

        /// <summary>
        /// A null file throws ArgumentNullException. An empty load list gives load cases. The result
        /// is load cases, the ULS or the SLS class only when every combination converts to that same
        /// string; a mixed list such as LC plus ULS gives both classes.
        /// </summary>
        public XEP_eEsaLoadInServiceType Find(IXEP_LoadEmdFile loadFile)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>(loadFile);
            var loadCombs = loadFile.GetLoad();
            if (loadCombs.Count == 0)
            {
                return XEP_eEsaLoadInServiceType.eLoadCase;
            }
            var combinationList = new List<string>();
            foreach (var item in loadCombs)
            { 
                combinationList.Add(m_convertor.ConvertEasy<string>(item.CombiType));
            }

            if (combinationList.All(item => item == "LC"))
            {
                return XEP_eEsaLoadInServiceType.eLoadCase;
            }
            if (combinationList.All(item => item == "ULS"))
            {
                return XEP_eEsaLoadInServiceType.eCombiClassUls;
            }
            if (combinationList.All(item => item == "SLS"))
            {
                return XEP_eEsaLoadInServiceType.eCombiClassSls;
            }
            return XEP_eEsaLoadInServiceType.eClassUlsSls;
        }


        #endregion
    }
}
