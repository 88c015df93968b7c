/*
 * Key interfaces for reinforcement reading. The beam and column longitudinal keys implement
 * IEquatable, so two keys can be compared by value; the beam key adds vertical position, material
 * and an above-zero flag to detailing and diameter. The shear key carries detailing, diameter,
 * spacing and an open-shape flag and declares no equality.
 */
using System;

namespace XEP_AddDataCalculator.Abstract.ReinforcementReader
{
    // long reinf
    public interface IXEP_LongReinfReadKeyBeam : IEquatable<IXEP_LongReinfReadKeyBeam>
    {
        double VerticalPos { get; set; }

        String Material { get; set; }

        bool Detailing { get; set; }

        double Diameter { get; set; }

        bool AboveZero { get; set; }
    }

    // shear reinf
    public interface IXEP_ShearReinfKey
    {
        bool Detailing { get; set; }

        double Diameter { get; set; }

        double Spacing { get; set; }

        bool IsOpenShape { get; set; }
    }

    // long reinf
    public interface IXEP_LongReinfReadKeyColumn : IEquatable<IXEP_LongReinfReadKeyColumn>
    {
        bool Detailing { get; set; }

        double Diameter { get; set; }
    }
}
