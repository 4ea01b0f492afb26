/*
 * Holds the creature entity and, once InitSyst runs, its particle system; ParticlesFC stays null
 * until InitSyst is called.
 */
using fantasycreatures.src.common.entity.special.particlesyst;
using Vintagestory.API.Common.Entities;


namespace fantasycreatures.src.common.entity.special
{
    public class SetupCreatureFC
    {

        public Entity EntityCreature;

        public SystParticlesFC ParticlesFC;

        public SetupCreatureFC(Entity entityCreature)
        {
            EntityCreature = entityCreature;
          

        }

        public void InitSyst()
        {
            ParticlesFC = new SystParticlesFC(EntityCreature);
            ParticlesFC.InitParticleTech();
        }


    }
}
