/*
 * Material property holders: a base class with id, name, E and four tension and compression limit
 * values, and subclasses that each add their own values through constructor parameters. Every
 * subclass constructor passes id and name to the base. The concrete variants also write their
 * modulus argument into the inherited E. The reinforcement and tendon variants leave E and the
 * four limits at 0 until someone sets them.
 */
namespace MelnoVex
{
    public class BaseMaterialVm
    {
        public BaseMaterialVm(int id, VALTETIAString name)
        {
            Id = id;
            Name = name;
        }
        public int Id { get;private set; }
        public VALTETIAString Name { get; private set; }
        /// <summary>
        /// Anyone can set this. Subclass constructors that take a modulus overwrite it, and the
        /// others leave it at 0.
        /// </summary>
        public double E { get; set; }
        public double LimitationTensileStrain { get; set; }
        public double LimitationTensileStress { get; set; }

        public double LimitationCompresiveStress { get; set; }

        public double LimitationCompresiveStrain { get; set; }

    }

    public class ConcreteMaterialEcVm : BaseMaterialVm
    {
        public ConcreteMaterialEcVm(double fcd, double fck, double fctm, double ecm, int id, VALTETIAString name):
            base(id,name)
        {
            Fcd = fcd;
            Fck = fck;
            Fctm = fctm;
            // The ecm argument is stored in the inherited E, not in a property of this class.
            E = ecm;

        }
        public double Fcd { get; private set; }
        public double Fctm { get; private set; }
        public double Fck { get; private set; }
    }

    public class ConcreteMaterialEc23Vm : BaseMaterialVm
    {
        public ConcreteMaterialEc23Vm(double fcd, double fck, double fctm, double ecm, int id, VALTETIAString name) :
            base(id, name)
        {
            Fcd = fcd;
            Fck = fck;
            Fctm = fctm;
            E = ecm;

        }
        public double Fcd { get; private set; }
        public double Fctm { get; private set; }
        /// <summary>
        /// Unlike the other values here, Fcm is not a constructor argument, so it stays 0 until
        /// assigned.
        /// </summary>
        public double Fcm { get; set; }
        public double Fck { get; private set; }
    }

    public class ConcreteMaterialAashtoVm : BaseMaterialVm
    {
        /// <summary>
        /// Like the Ec concrete variants, this constructor takes its values before id and name,
        /// whereas the reinforcement and tendon constructors take id and name first.
        /// </summary>
        public ConcreteMaterialAashtoVm(double fc, double fcAtTime, double e,double lambda, double a, double b, int id, VALTETIAString name) :
            base(id, name)
        {
            Fc = fc;
            FcAtTime = fcAtTime;
            Lambda = lambda;
            A = a;
            B = b;
            E = e;
        }
        public double Fc { get; private set; }
        public double FcAtTime { get; private set; }
        public double Lambda { get; private set; }
        public double A { get; private set; }
        public double B { get; private set; }
    }

    public class ReinforcementMaterialEcVM : BaseMaterialVm
    {
        public ReinforcementMaterialEcVM(int id, VALTETIAString name, double fyk) :
            base(id, name)
        {

            Fyk = fyk;
        }
        public double Fyk { get; private set; }
    }

    public class ReinforcementMaterialAashtoVm : BaseMaterialVm
    {
        public ReinforcementMaterialAashtoVm(int id, VALTETIAString name, double fy) :
            base(id, name)
        {

            Fy = fy;
        }
        public double Fy { get; private set; }
    }

    public class TendonMaterialEcVm : BaseMaterialVm
    {
        /// <summary>
        /// fpk and fp01k are stored as given, and no relation between them is checked.
        /// </summary>
        public TendonMaterialEcVm(int id, VALTETIAString name, double fpk, double fp01k) :
            base(id, name)
        {
            Fpk = fpk;
            Fp01k = fp01k;
        }
        public double Fpk { get; private set; }
        public double Fp01k { get; private set; }
    }

    public class TendonMaterialAashtoVm : BaseMaterialVm
    {
        public TendonMaterialAashtoVm(int id, VALTETIAString name, double fpy, double fpu) :
            base(id, name)
        {
            Fpy = fpy;
            Fpu = fpu;
        }
        public double Fpy { get; private set; }
        public double Fpu { get; private set; }
    }

}
