/*
 * Registers AutoMapper conversions in both directions between plain doubles and UnitsNet
 * quantities. Each call to Quantity pairs a factory, which reads the double in one fixed unit,
 * with a getter that reads the quantity back in that same unit. For example, 20.0 maps to
 * Temperature.FromDegreesCelsius(20), and its DegreesCelsius returns 20.0.
 */
using System;
using AutoMapper;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    /// <summary>
    /// The Nordevan model holds quantities as plain numbers in SI units (temperatures in degrees Celsius), the
    /// analysis data model as UnitsNet quantities: maps each such pair both ways.
    /// </summary>
    public sealed class NordevanUnitsProfile : Profile
    {
        public NordevanUnitsProfile()
        {
            Quantity(Length.FromMeters, x => x.Meters);
            Quantity(Angle.FromRadians, x => x.Radians);
            Quantity(Area.FromSquareMeters, x => x.SquareMeters);
            Quantity(Force.FromNewtons, x => x.Newtons);
            Quantity(ForcePerLength.FromNewtonsPerMeter, x => x.NewtonsPerMeter);
            Quantity(Pressure.FromPascals, x => x.Pascals);
            Quantity(Torque.FromNewtonMeters, x => x.NewtonMeters);
            Quantity(TorquePerLength.FromNewtonMetersPerMeter, x => x.NewtonMetersPerMeter);
            Quantity(RotationalStiffness.FromNewtonMetersPerRadian, x => x.NewtonMetersPerRadian);
            Quantity(RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter, x => x.NewtonMetersPerRadianPerMeter);
            Quantity(Density.FromKilogramsPerCubicMeter, x => x.KilogramsPerCubicMeter);
            Quantity(SpecificWeight.FromNewtonsPerCubicMeter, x => x.NewtonsPerCubicMeter);
            Quantity(CoefficientOfThermalExpansion.FromPerKelvin, x => x.PerKelvin);
            Quantity(Temperature.FromDegreesCelsius, x => x.DegreesCelsius);
        }

        /// <summary>
        /// Both maps must use the same unit, or a value that is converted out and back would
        /// change.
        /// </summary>
        private void Quantity<TQuantity>(Func<QuantityValue, TQuantity> fromNumber, Func<TQuantity, double> toNumber) where TQuantity : struct
        {
            // The double converts implicitly to UnitsNet's QuantityValue, which is what the
            // factory takes.
            CreateMap<double, TQuantity>().ConvertUsing(value => fromNumber(value));
            CreateMap<TQuantity, double>().ConvertUsing(value => toNumber(value));
        }
    }
}
