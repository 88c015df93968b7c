/*
 * Shape data: CreateFrom takes a list of WPF Point values, Create returns one, and Points exposes
 * point entries.
 */
using System.Collections.Generic;
using System.Windows;

namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdShapeData:IXEP_EmdElemConvertor
    {
        List<Point> Create();
        void CreateFrom(List<Point> shape);
        List<IXEP_EmdPointData> Points { get; }
    }
}
