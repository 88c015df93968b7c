namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>
    /// Direction of a load as a vector, read from the application's load angles; IsValid when it was given.
    /// </summary>
    public class LoadAngleExport
    {
        public bool IsValid { get; set; }

        public double DirectionVectorX { get; set; }

        public double DirectionVectorY { get; set; }

        public double DirectionVectorZ { get; set; }
    }

    /// <summary>
    /// Direction of a load as rotations about X, Y and Z, written to the application; IsValid when it was set.
    /// </summary>
    public class LoadAngleImport
    {
        public bool IsValid { get; set; }

        public double Rx { get; set; }

        public double Ry { get; set; }

        public double Rz { get; set; }
    }
}
