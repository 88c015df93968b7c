using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using OBVOLOR_CheckSelector.Infrastructure.Enums;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using IxleRio.Abstract;
using OBVOLOR_SectionCheckCommonLibrary.Conventors;

namespace IxleRio.Concrete
{
    /// <summary>
    /// Works out one service type from the combination types in a load file.
    /// </summary>
    public class OBVOLOR_LoadTypeFinder : IXEP_LoadTypeFinder
    {
        private readonly IValueConverter m_convertor;
        #region public
        public OBVOLOR_LoadTypeFinder(OBVOLOR_CombiTypeConventor converter)
        {
            m_convertor = converter;
        }
        #endregion public
        #region IXEP_LoadTypeFinder

        /// <summary>
        /// A null file throws ArgumentNullException. An empty load list gives LC. The result is LC,
        /// ULS or SLS only when every combination converts to that same string; a mixed list such
        /// as LC plus ULS gives Unknown.
        /// </summary>
        public OBVOLOR_eEsaLoadInServiceType Find(IXEP_LoadEmdFile loadFile)
        {
            OBVOLOR_Exceptions.CheckNull<ArgumentNullException>(loadFile);
            var loadCombs = loadFile.GetLoad();
            if (loadCombs.Count == 0)
            {
                return OBVOLOR_eEsaLoadInServiceType.LC;
            }
            var combinationList = new List<string>();
            foreach (var item in loadCombs)
            { 
                combinationList.Add(m_convertor.ConvertEasy<string>(item.CombiType));
            }

            if (combinationList.All(item => item == "LC"))
            {
                return OBVOLOR_eEsaLoadInServiceType.LC;
            }
            if (combinationList.All(item => item == "ULS"))
            {
                return OBVOLOR_eEsaLoadInServiceType.ULS;
            }
            if (combinationList.All(item => item == "SLS"))
            {
                return OBVOLOR_eEsaLoadInServiceType.SLS;
            }
            return OBVOLOR_eEsaLoadInServiceType.Unknown;
        }


        #endregion
    }
}
