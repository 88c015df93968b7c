namespace MelnoVex
{
    /// <summary>
    /// One row of the cross-section properties table (a material, a reinforcement or a tendon item).
    /// </summary>
    public interface IPropertiesLineVM
    {
        int Id { get; }

        VALTETIAString PresentationName { get; }

        PresentationType Type { get; }

        string MaterialName { get; }

        double? Area { get; }
    }
}
