/*
 * An integration diagram holds one read-only list reference that callers fill through Points. Each
 * integration point stores its my, mz and n as one point, plus a response result that starts null
 * and can be set later.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class IntegrationPointVM
    {
        public IntegrationPointVM(double my, double mz, double n)
        {
            this.Point = new Point3D(my, mz, n);
            this.ResponseResult = null;
        }

        public Point3D Point { get; set; }

        public ResponseResultVM ResponseResult { get; set; }
    }
    public class IntegrationDiagramVM
    {

        public IntegrationDiagramVM()
        {
        }

        /// <summary>
        /// The integration points of the diagram; points added to it are kept.
        /// </summary>
        public List<IntegrationPointVM> Points
        {
            get { return points; }
        }

        private readonly List<IntegrationPointVM> points = new List<IntegrationPointVM>();
    }
}
