namespace DataModelConversion.ConversionUtils.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    using DataModelDataAccess;

    using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    using DraneNia.JalvaVex.Conversion.Contracts.Extensions;
    using DraneNia.JalvaVex.Conversion.Integration.Tortetra;

    /// <summary>
    /// The NordevanEngineerModel extensions.
    /// </summary>
    public static class NordevanModelExtensions
    {
        /// <summary>
        /// The is tortetraObject.
        /// </summary>
        /// <param name="typeForJob">
        /// The type for job.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool IsNordevanObject(Type typeForJob)
        {
            // The service is looked up on every call, and CorrectModel makes one call per property
            // of every object.
            var extension = JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanObjectExtensions>();
            return extension.IsNordevanObject(typeForJob);
        }

        /// <summary>
        /// The correct model.
        /// </summary>
        /// <param name="nordevanModel">
        /// The tortetraModel.
        /// </param>
        /// <param name="ignoreColor">
        /// The ignore Color.
        /// </param>
        /// <returns>
        /// The <see cref="NordevanModel"/>.
        /// </returns>
        public static NordevanModel CorrectModel(this NordevanModel nordevanModel, bool ignoreColor)
        {
            if (nordevanModel?.AllObjects == null)
            {
                return nordevanModel;
            }

            // Ids are cleared so that two otherwise equal models compare equal regardless of how
            // the Ids were generated.
            foreach (var tortetraObject in nordevanModel?.AllObjects)
            {
                // Id reset - Nordevan service seems to have a problem with proper Id counter handle in SVF mode
                tortetraObject.Id = System.Guid.Empty;

                // Fix NordevanObject by calling exter functionality
                // we expect some properties are of nordevan type and should be samll constructed
                foreach (PropertyInfo info in tortetraObject.GetType().GetProperties())
                {
                    Type typeForJob = info.PropertyType;
                    if (IsNordevanObject(typeForJob))
                    {
                        // Each referenced object is replaced by a fresh instance carrying only
                        // Name and NordevanId, so comparison ignores everything else in the reference;
                        // a null reference becomes an empty instance with NordevanId 0.
                        INordevanObject value = info.GetValue(tortetraObject) as INordevanObject;
                        INordevanObject newProp = (INordevanObject)Activator.CreateInstance(typeForJob);
                        newProp.Name = value?.Name;
                        newProp.NordevanId = value?.NordevanId ?? 0;
                        // Assumes each property of this type has a public parameterless
                        // constructor and a setter; otherwise CreateInstance or SetValue throws.
                        info.SetValue(tortetraObject, newProp);
                    }
                    else if (typeForJob == typeof(DateTime))
                    {
                        // some issue test failed, they has different create time and what more important -> sometimes equal
                        info.SetValue(tortetraObject, DateTime.MaxValue);
                    }
                }

                // Members whose name contains "_NORESULT" have their result list replaced with an
                // empty one.
                if (tortetraObject?.Name?.Contains("_NORESULT") == true && tortetraObject is NordevanStructuralCurveMemberBase smb)
                {
                    // INVALID DATA -> this codes remove all the result from the members
                    smb.Results = new System.Collections.Generic.List<ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.NordevanResult1DBase>();
                }

                // SIN-6974 - ignore color
                if (ignoreColor)
                {
                    if (tortetraObject is NordevanStructuralCurveMemberBase color)
                    {
                        // Colour is cleared only on curve members; other object types keep theirs.
                        color.Color = 0; 
                    }
                }
            }

            if (nordevanModel.ModelInformation != null)
            {
                // Timestamps are set to a fixed value so models created at different times still
                // compare equal.
                nordevanModel.ModelInformation.Created = DateTime.MaxValue;
                nordevanModel.ModelInformation.LastUpdate = DateTime.MaxValue;
            }

            return nordevanModel;
        }

        /// <summary>
        /// The is model available - Well formed.
        /// </summary>
        /// <param name="nordevanModel">
        /// The NordevanModel.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsModelCorrect(this NordevanModel nordevanModel)
        {
            // A model counts as well formed only when both the dependency tree and the object list
            // exist; an empty object list still passes.
            if (nordevanModel?.DependencyModel?.DependencyTree == null || nordevanModel?.AllObjects == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The is Nordevan model ok for update.
        /// </summary>
        /// <param name="nordevanModel">
        /// The Nordevan Model.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool AreDataForUpdate(this NordevanModel nordevanModel)
        {
            return IsModelCorrect(nordevanModel) && nordevanModel.AllObjects.Any();
        }

        /// <summary>
        /// Prepare NordevanModel info <see cref="string"/>.
        /// </summary>
        /// <param name="nordevanModel">
        /// The Nordevan Model.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The <see cref="string"/> info with model segments info. Or null
        /// </returns>
        public static string GetNordevanModelInfo(this NordevanModel nordevanModel, string name)
        {
            // A null model or a null object list makes this comparison false, so the code goes on
            // and the inner overload reports an invalid model instead of returning null.
            if (nordevanModel?.AllObjects?.Count <= 0)
            {
                // return empty message
                return null;
            }

            var builder = new StringBuilder();

            builder.AppendLine(name ?? "");
            // Calls the one-argument overload, which produces the per-type counts.
            builder.AppendLine(nordevanModel.GetNordevanModelInfo());

            return builder.ToString();
        }

        /// <summary>
        /// Prepare NordevanModel info <see cref="string"/>.
        /// </summary>
        /// <param name="nordevanModel">
        /// The Nordevan Model.
        /// </param>
        /// <returns>
        /// The <see cref="string"/> info with model segments info.
        /// </returns>
        public static string GetNordevanModelInfo(this NordevanModel  nordevanModel)
        {
            var builder = new StringBuilder();

            // An invalid model still yields text rather than null, so callers can log it directly.
            if (nordevanModel?.DependencyModel?.Model == null)
            {
                builder.AppendLine("INVALID MODEL");
                return builder.ToString();
            }
           
            int allElementsInModel = 0;

            // object segments size
            var objectBuilder = new StringBuilder();
            objectBuilder.AppendLine("OBJECTS INFO");

            foreach (var pair in nordevanModel.DependencyModel.Model)
            {
                // Counts are taken per key of the dependency model, so the total is the sum over
                // all types.
                objectBuilder.AppendLine($"{NordevanObjectExtensions.GetNordevanTypeName(pair.Key)} -> {pair.Value.Count}");
                allElementsInModel += pair.Value.Count;
            }

            builder.AppendLine("ELEMENTS INFO");
            builder.AppendLine($"Proccessed: {allElementsInModel} elements.");

            // add model object segment size
            builder.AppendLine(objectBuilder.ToString());
            return builder.ToString();
        }

        /// <summary>
        /// The get nordevanModel info extended.
        /// </summary>
        /// <param name="nordevanModel">
        /// The nordevanModel.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetNordevanModelDetailedInfo(this NordevanModel nordevanModel)
        {
            var builder = new StringBuilder();

            if (nordevanModel?.DependencyModel?.Model == null)
            {
                builder.AppendLine("INVALID MODEL");
                return builder.ToString();
            }

            int allElementsInModel = 0;

            // object segments size
            var objectBuilder = new StringBuilder();
            objectBuilder.AppendLine("OBJECTS INFO");

            foreach (var pair in nordevanModel.DependencyModel.Model)
            {
                objectBuilder.AppendLine($"{NordevanObjectExtensions.GetNordevanTypeName(pair.Key)} -> {pair.Value.Count}");
                allElementsInModel += pair.Value.Count;

                // add row as text
                foreach (var item in pair.Value)
                {
                    objectBuilder.AppendLine($"Name:{item.Name}");
                    // Dumps every object in full, so the output grows with model size.
                    objectBuilder.AppendLine(item.ToString());
                }
            }

            builder.AppendLine("ELEMENTS INFO");
            builder.AppendLine($"Proccessed: {allElementsInModel} elements.");

            // add model object segment size
            builder.AppendLine(objectBuilder.ToString());
            return builder.ToString();
        }
    }
}
