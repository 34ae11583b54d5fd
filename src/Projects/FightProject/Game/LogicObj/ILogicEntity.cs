/*
 * Declares a logic component whose constructor only passes its Entity to the LogicComponent base.
 */
using Games.GlobeDefine;

namespace Games.LogicObj
{
    public class MainPartnerRepresentationLogic : LogicComponent
    {
        //-------------------------------------------------
        // description:
        //      构造函数
        //-------------------------------------------------
        public MainPartnerRepresentationLogic( Entity ety ) : base(ety) { }
    }
}
