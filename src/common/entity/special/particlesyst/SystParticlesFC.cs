/*
 * Builds one reusable particle template for a creature's fire breath and spawns it at a point
 * above the creature. InitParticleTech must run first, since both spawn methods read
 * Particle_FireBreath and it stays null until then. RunParticlesDragonBreath sets sizes and
 * quantity, computes the breath point and hands it to SpawnParticlesDragonBreath, which spawns or
 * skips based on chance. Each call writes into the same template, so changes persist into later
 * calls.
 */
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.MathTools;
using Vintagestory.GameContent;

namespace fantasycreatures.src.common.entity.special.particlesyst
{
    public class SystParticlesFC
    {
        public Entity EntityCreature;
        public SimpleParticleProperties Particle_FireBreath;
        public SystParticlesFC(Entity entityCreature)
        {
            EntityCreature = entityCreature;
        }

        public void InitParticleTech()
        {

                // The position given here is only a starting value, because each spawn replaces
                // MinPos with the breath point.
                Particle_FireBreath = new SimpleParticleProperties(1f, 1f,
                ColorUtil.ToRgba(255, 253, 67, 10),
                new Vec3d(0, 0.25, 0), new Vec3d(0, 0.35f, 0),
                new Vec3f(-0.4f, -0.9f, -0.4f), new Vec3f(0.4f, 0.9f, 0.4f),
                0.75f, 0, 0.5f, 0.75f, EnumParticleModel.Quad);

            Particle_FireBreath.SizeEvolve = EvolvingNatFloat.create(EnumTransformFunction.QUADRATIC, -0.6f);
            Particle_FireBreath.RandomVelocityChange = true;
            Particle_FireBreath.VertexFlags = 190;
            Particle_FireBreath.UseLighting();
        }

        public void RunParticlesDragonBreath(int minimumquantity, double posY, bool constant)
        {

            Particle_FireBreath.MinSize = .25f;
            Particle_FireBreath.MaxSize = .5f;
            Particle_FireBreath.MinQuantity = 50;

            //create a vector 
            Vec3d dragonbreathspos = EntityCreature.Pos.XYZ.Add(0.0, 2.6, 0.0);

            ///chama a função que roda as particulas
            SpawnParticlesDragonBreath(EntityCreature.World, dragonbreathspos, constant);
        }
        /// <summary>
        /// When constant is false, a spawn happens only if NextDouble is above 0.8, which is about one
        /// call in five.
        /// </summary>
        public void SpawnParticlesDragonBreath(IWorldAccessor world, Vec3d pos, bool constant)
        {
            if (constant || world.Rand.NextDouble() > .8)
            {
                int rand = world.Rand.Next(10);
                // These assignments overwrite the shared template on every spawn, replacing the
                // color, model and minimum size set earlier.
                Particle_FireBreath.Color = ColorUtil.ToRgba(240,  244,  113, 8);
                Particle_FireBreath.MinPos = pos;
                Particle_FireBreath.MinSize = .6f;
                Particle_FireBreath.ParticleModel = EnumParticleModel.Cube;
                Particle_FireBreath.OpacityEvolve = EvolvingNatFloat.create(EnumTransformFunction.LINEAR, -80f);
                Particle_FireBreath.GravityEffect = 0.4f;

                world.SpawnParticles(Particle_FireBreath, null);
            }


        }
       


    }
}
