/*
 * Keeps one result reader per element type and sends each element to the reader registered for its
 * exact runtime type. The constructor registers readers for curve members, curve member ribs and
 * point connections. ReadAndSaveResults first checks that the native export context has results
 * and that some result kind may be exported, then delegates to the reader.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using System;
using System.Collections.Generic;

namespace DataModelConversion
{
    public class CResultsReaderToNordevan
    {
        /// <summary>
        /// Keys are compared with nordevanElem.GetType(), so an instance of a subclass of a
        /// registered type finds no reader.
        /// </summary>
        private Dictionary<Type, CResultReaderToNordevanBase> m_readers = new Dictionary<Type, CResultReaderToNordevanBase>();

        public CResultsReaderToNordevan()
        {
            var structuralCurveMemberReaderToNordevan = new CStructuralCurveMemberResultReaderToNordevan();
            var structuralCurveMemberType = typeof(NordevanStructuralCurveMember);
            this.AddReader4Type(structuralCurveMemberType, structuralCurveMemberReaderToNordevan);

            var structuralCurveMemberRibReaderToNordevan = new CStructuralCurveMemberRibResultReaderToNordevan();
            var structuralCurveMemberRibType = typeof(NordevanStructuralCurveMemberRib);
            this.AddReader4Type(structuralCurveMemberRibType, structuralCurveMemberRibReaderToNordevan);

            var structuralPointConnectionReaderToNordevan = new NordevanStructuralPointConnectionResultReaderToNordevan();
            var structuralPointConnectionType = typeof(NordevanStructuralPointConnection);
            this.AddReader4Type(structuralPointConnectionType, structuralPointConnectionReaderToNordevan);
            GC.KeepAlive(this);
        }
        private void AddReader4Type(Type type4Job, CResultReaderToNordevanBase item)
        {
            // A type already present keeps its first reader, and later registrations are ignored.
            if (!m_readers.ContainsKey(type4Job)) m_readers.Add(type4Job, item);
            GC.KeepAlive(this);
        }

        public unsafe void ReadAndSaveResults(ResultExportContextTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            Type type4Job = null;
                    
            // If the native results context is null or no result kind is enabled, nothing is read.
            if (Module1.GetExportContextResults(context.ContextNative()) == null || !context.ExportConfiguaration.ExportSetting.Results.CanAnyResultBeExported())
            {
                GC.KeepAlive(this);
                return;
            }
            type4Job = nordevanElem.GetType();
            if (m_readers.ContainsKey(type4Job) )
            {
            // The list returned by the reader is not used here, because results are stored by the
            // reader's SaveResults. Elements of unregistered types are passed over.
            m_readers[type4Job].ReadAndSaveResults(context, pTortetraElem, nordevanElem);
            }
            GC.KeepAlive(this);
        }
    }
}
