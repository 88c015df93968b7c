using System.Collections.Generic;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules
{
    /// <summary>
    /// Renaming rules: source name to mapped name.
    /// </summary>
    public class MappingRules
    {
        public IDictionary<string, string> Rules { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// The rules for cross-sections and for materials.
    /// </summary>
    public class MappingRulesStorage
    {
        public MappingRules CrossSection { get; set; } = new MappingRules();

        public MappingRules Material { get; set; } = new MappingRules();
    }

    /// <summary>
    /// One mapped name for several source names.
    /// </summary>
    public class MappingRule
    {
        public string Mapped { get; set; }

        public ISet<string> SourceNames { get; set; } = new HashSet<string>();
    }

    public class MappingRuleJson
    {
        public string Source { get; set; }

        public string Mapped { get; set; }
    }

    /// <summary>
    /// The rules as their JSON file holds them.
    /// </summary>
    public class MappingRulesJsonStorage
    {
        public List<MappingRuleJson> CrossSection { get; set; } = new List<MappingRuleJson>();

        public List<MappingRuleJson> Material { get; set; } = new List<MappingRuleJson>();
    }
}
