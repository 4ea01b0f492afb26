/*
 * Defines a creature entity that owns a SetupCreatureFC helper and builds the helper's particle
 * system once the entity is initialized. On the client, it spawns breath particles on ticks where
 * the attack animation plays. The helper exists from construction, but its particle system exists
 * only after Initialize runs.
 */
using fantasycreatures.src.common.entity.special;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.GameContent;



namespace fantasycreatures.src.common.entity
{
    public class EntityDragonFC : EntityAgent
    {
        /// <summary>
        /// Global settings creature
        /// </summary>
        public SetupCreatureFC CreatureFC;

        public EntityDragonFC() :base()
        {
            ///instima a class passando a entity como referencia.
            CreatureFC = new SetupCreatureFC(this);
        }


        public override void Initialize(EntityProperties properties, ICoreAPI api, long InChunkIndex3d)
        {
            base.Initialize(properties, api, InChunkIndex3d);


            
            ///seta as configurações da criatura
            CreatureFC.InitSyst();
        }


        public override void OnGameTick(float dt)
        {
            base.OnGameTick(dt);

            ///action client side!!!
            if (Api.Side == EnumAppSide.Client)
            {
                // Called on each client tick of the attack animation; passing false leaves
                // spawning to a random chance inside the particle system.
                if (AnimManager.IsAnimationActive("attack"))
                    CreatureFC.ParticlesFC.RunParticlesDragonBreath(600, 1, false);
            }

        }




    }
}
