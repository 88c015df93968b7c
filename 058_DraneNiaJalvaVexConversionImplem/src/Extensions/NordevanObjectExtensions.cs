/*
 * Creates objects for concrete Nordevan element types and builds a short type name for them.
 * CreateForType checks the type with IsNordevanObject and then calls its public parameterless
 * constructor through Activator. GetNordevanTypeName supplies the readable name used in its error
 * message.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Contracts.Extensions;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;

namespace DraneNia.JalvaVex.Conversion.Implementation.Extensions
{
    internal class NordevanObjectExtensions : INordevanObjectExtensions, IJalvaVexService
    {
        public INordevanObject CreateForType(Type typeForJob)
        {
            // Types that are not concrete NordevanBaseElement classes return null rather than throwing.
            if (IsNordevanObject(typeForJob))
            {
                try
                {
                    // Activator.CreateInstance(Type) needs a public parameterless constructor, so
                    // a type without one fails here.
                    return (INordevanObject)Activator.CreateInstance(typeForJob)!;
                }
                catch (Exception)
                {
                    // A failure from the constructor or from Activator is thrown again as
                    // InvalidOperationException, with only the short type name, for example
                    // "Wall".
                    throw new InvalidOperationException("Nordevan object can not be created: " + GetNordevanTypeName(typeForJob));
                }
            }
            return null;
        }

        public bool IsNordevanObject(Type typeForJob)
        {
            if (typeForJob == null)
            {
                return false;
            }
            // Returns true for NordevanBaseElement itself and for its subclasses, but only if the
            // type is a class that can be instantiated. Abstract bases and interfaces are
            // rejected, so Activator is never asked to build them.
            return typeof(NordevanBaseElement).IsAssignableFrom(typeForJob) && typeForJob.IsClass && !typeForJob.IsAbstract;
        }


        public string GetNordevanTypeName(Type type)
        {
            if (type == null)
            {
                // A null type gives an empty name rather than an exception, so building the error
                // message cannot fail on its own.
                return string.Empty;
            }

            var typeName = type.ToString();
            // Keeps the text after the last ".Nordevan", so Foo.Bar.NordevanWall gives Wall. Names without
            // ".Nordevan" are returned in full.
            var index = typeName.LastIndexOf(".Nordevan", StringComparison.Ordinal);
            if (index != -1)
            {
                typeName = typeName.Substring(index + ".Nordevan".Length);
            }
            return typeName;
        }
    }
}
