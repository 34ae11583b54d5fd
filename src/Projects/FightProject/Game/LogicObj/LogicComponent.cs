namespace Games.LogicObj
{
    // Something in the fight logic that components are attached to.
    public class Entity
    {
    }

    // A part of an entity's logic (MainPartnerRepresentationLogic).
    public class LogicComponent
    {
        public Entity m_Entity;

        public LogicComponent(Entity ety)
        {
            m_Entity = ety;
        }
    }
}
