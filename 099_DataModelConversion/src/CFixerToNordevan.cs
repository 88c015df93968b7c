/*
 * Base class for fixers that adjust an object after it has been converted to Nordevan from a
 * Tortetra data server element. Derived classes must implement the pointer-based
 * FixWithSourceElem. Every other hook either accepts everything or does nothing until it is
 * overridden. The protected helpers map raw integers back to Nordevan enums through the
 * CNordevanEnumConversions singleton, and return the caller's default whenever that mapping
 * throws. Disposing only records a flag.
 */
using System;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Export;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;

namespace DataModelConversion
{
    public abstract class CFixerToNordevan : IDisposable
    {
        /// <summary>
        /// Becomes true only through Dispose(true).
        /// </summary>
        protected bool disposed;

        public CFixerToNordevan()
        {
            disposed = false;
        }

        unsafe public abstract void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target);

        /// <summary>
        /// By default every converted object counts as valid.
        /// </summary>
        public virtual bool IsValidType(INordevanObject newElem)
        {
            return true;
        }

        /// <summary>
        /// By default every source element is exported.
        /// </summary>
        unsafe public virtual bool IsElementForExport(IEP_DsHandler* pDs, IEP_DsElement* pSource)
        {
            return true;
        }

        unsafe public virtual void Fix(IEP_DsHandler* pDs, INordevanObject target)
        {
        }

        /// <summary>
        /// The same fix with the data server and the element in one context; the load fixers convert their angle here.
        /// </summary>
        unsafe public virtual void FixWithSourceElem(FixersTortetraContext* context, FixWithSourceElemContext target)
        {
        }

        unsafe public virtual void FixWithProcessedCache(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target, NordevanProcessedCache processed)
        {
        }

        /// <summary>
        /// Passes the caller's dependency value to the mapping. Any exception, whatever its type,
        /// is swallowed and the default is returned.
        /// </summary>
        protected object MapBackToNordevanEnumDependent(Type type4job, int enumValue, int enumValueDependency, object defaultValue)
        {
            try
            {
                return CNordevanEnumConversions.Instance().MapBackToNordevanEnum(type4job, enumValue, enumValueDependency);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The target enum type comes from the runtime type of defaultValue. For a value-type
        /// ItemType the boxed default is never null.
        /// </summary>
        protected ItemType MapBackToNordevanEnum<ItemType>(int enumValue, ItemType defaultValue)
        {
            return (ItemType)MapBackToNordevanEnumInternal(enumValue, defaultValue);
        }

        protected object MapBackToNordevanEnumInternal(int enumValue, object defaultValue)
        {
            try
            {
                CNordevanEnumConversions conversions = CNordevanEnumConversions.Instance();
                // Passes -1 as the dependency, unlike MapBackToNordevanEnumDependent, which takes
                // the dependency from its caller.
                return conversions.MapBackToNordevanEnum(defaultValue.GetType(), enumValue, -1);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        protected IJalvaVexConversionIntegrationService Integrator()
        {
            return JalvaVexConversionIntegrationService.Instance();
        }

        /// <summary>
        /// The flag is set only on the disposing path; a call with false changes nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the runtime from running a finalizer that a derived class may declare, because
            // disposal has already happened.
            GC.SuppressFinalize(this);
        }
    }
}
