/*
 * Registers each pipe and message interface with its OBVOLOR implementation, so that resolving
 * these interfaces from the container yields these classes. Initialize does nothing beyond this
 * registration.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using RenraLio.Abstract.PipeInfo;
using RenraLio.Abstract.Pipe;
using RenraLio.Concrete.PipeInfo;
using RenraLio.Concrete.Pipe;
using XEP_Prism.Implementation;

namespace RenraLio.Module
{
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "RenraLioModule")]
    public class RenraLioModule : XEP_Module
    {
        public RenraLioModule(IUnityContainer container)
            :
            base(container)
        {

        }


        /// <summary>
        /// Six mappings, one per interface, covering both servers, the string channel, the writer
        /// and the two message classes.
        /// </summary>
        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_BasePipeInfo, OBVOLOR_BasePipeInfo>();
            RegisterType<IXEP_CommandProgress, OBVOLOR_CommandProgress>();
            RegisterType<IXEP_PipeInfoWriter, OBVOLOR_PipeInfoWriter>();
            RegisterType<IXEP_PipeString, OBVOLOR_PipeString>();
            RegisterType<IXEP_PipeServer, OBVOLOR_PipeServer>();
            RegisterType<IXEP_StopMessagePipeServer, OBVOLOR_StopMessagePipeServer>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
