// A plain stand-in for the game's API: only what the mod calls, plus the game-side pieces that let it run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Vintagestory.API.Client;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Datastructures;
using Vintagestory.API.MathTools;
using Vintagestory.API.Server;

namespace Vintagestory.API.Common
{
    public enum EnumAppSide { Server, Client }

    public enum EnumParticleModel { Quad, Cube }

    public interface ICoreAPI
    {
        EnumAppSide Side { get; }
        void RegisterEntity(string className, Type entity);
        void RegisterItemClass(string className, Type item);
    }

    public abstract class ModSystem
    {
        public virtual bool ShouldLoad(EnumAppSide forSide) => true;
        public virtual void Start(ICoreAPI api) { }
        public virtual void StartServerSide(ICoreServerAPI api) { }
        public virtual void StartClientSide(ICoreClientAPI api) { }
    }

    public interface IWorldAccessor
    {
        Random Rand { get; }
        void SpawnParticles(SimpleParticleProperties props, object byPlayer);
    }

    public class Item { }

    public class SimpleParticleProperties
    {
        public float MinQuantity, GravityEffect, MinSize, MaxSize;
        public int Color, VertexFlags;
        public Vec3d MinPos;
        public EnumParticleModel ParticleModel;
        public EvolvingNatFloat SizeEvolve, OpacityEvolve;
        public bool RandomVelocityChange, Lighting;

        /// <summary>
        /// This stub keeps only minQuantity, color, minPos, gravityEffect, the sizes and the model.
        /// It drops maxQuantity, maxPos, both velocities and lifeLength, which the game's class
        /// stores.
        /// </summary>
        public SimpleParticleProperties(float minQuantity, float maxQuantity, int color, Vec3d minPos, Vec3d maxPos,
            Vec3f minVelocity, Vec3f maxVelocity, float lifeLength, float gravityEffect, float minSize, float maxSize,
            EnumParticleModel model)
        {
            MinQuantity = minQuantity;
            Color = color;
            MinPos = minPos;
            GravityEffect = gravityEffect;
            MinSize = minSize;
            MaxSize = maxSize;
            ParticleModel = model;
        }

        public void UseLighting() => Lighting = true;

        internal SimpleParticleProperties Copy() => (SimpleParticleProperties)MemberwiseClone();
    }
}

namespace Vintagestory.API.Common.Entities
{
    public class EntityProperties { }

    public class EntityPos
    {
        public double X, Y, Z;
        public Vec3d XYZ => new Vec3d(X, Y, Z);
    }

    public class AnimationManager
    {
        public HashSet<string> Active = new();
        public bool IsAnimationActive(params string[] anims) => anims.Any(Active.Contains);
    }

    public class Entity
    {
        public ICoreAPI Api;
        public IWorldAccessor World;
        public EntityPos Pos = new();
        public AnimationManager AnimManager = new();

        public virtual void Initialize(EntityProperties properties, ICoreAPI api, long InChunkIndex3d) => Api = api;
        public virtual void OnGameTick(float dt) { }
    }

    public class EntityAgent : Entity { }
}

namespace Vintagestory.API.Client
{
    public interface ICoreClientAPI : ICoreAPI { }
}

namespace Vintagestory.API.Server
{
    public interface ICoreServerAPI : ICoreAPI { }
}

namespace Vintagestory.API.MathTools
{
    public class Vec3d
    {
        public double X, Y, Z;
        public Vec3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Vec3d Add(double x, double y, double z) { X += x; Y += y; Z += z; return this; }
    }

    public class Vec3f
    {
        /// <summary>
        /// This stub ignores all three components, while the game's Vec3f keeps them.
        /// </summary>
        public Vec3f(float x, float y, float z) { }
    }

    public enum EnumTransformFunction { LINEAR, QUADRATIC }

    public class EvolvingNatFloat
    {
        public EnumTransformFunction Transform;
        public float Factor;
        public static EvolvingNatFloat create(EnumTransformFunction function, float factor) =>
            new EvolvingNatFloat { Transform = function, Factor = factor };
    }

    public static class ColorUtil
    {
        public static int ToRgba(int a, int r, int g, int b) => (a << 24) | (r << 16) | (g << 8) | b;
    }
}

namespace Vintagestory.API.Datastructures
{
    // Game side from here on.
    public class ClassRegistry
    {
        public Dictionary<string, Type> EntityClasses = new();
        public Dictionary<string, Type> ItemClasses = new();
    }
}

namespace Vintagestory.GameContent
{
    public class GameWorld : IWorldAccessor
    {
        public Random Rand { get; set; } = new Random();
        // Each spawn as it stood at its call: the mod changes the same properties in place afterwards.
        public List<SimpleParticleProperties> Spawned = new();

        public void SpawnParticles(SimpleParticleProperties props, object byPlayer)
        {
            var spawn = props.Copy();
            spawn.MinPos = new Vec3d(props.MinPos.X, props.MinPos.Y, props.MinPos.Z);
            Spawned.Add(spawn);
        }
    }

    public class CoreAPI : ICoreClientAPI, ICoreServerAPI
    {
        public EnumAppSide Side { get; }
        public ClassRegistry ClassRegistry = new();
        public GameWorld World = new();

        public CoreAPI(EnumAppSide side) { Side = side; }

        public void RegisterEntity(string className, Type entity) => ClassRegistry.EntityClasses[className] = entity;
        public void RegisterItemClass(string className, Type item) => ClassRegistry.ItemClasses[className] = item;

        public bool Load(ModSystem mod)
        {
            if (!mod.ShouldLoad(Side)) return false;
            mod.Start(this);
            if (Side == EnumAppSide.Server) mod.StartServerSide(this);
            else mod.StartClientSide(this);
            return true;
        }

        static string ClassOf(string typeFile) =>
            JsonDocument.Parse(File.ReadAllText(typeFile)).RootElement.GetProperty("class").GetString();

        public Item CreateItem(string typeFile) => (Item)Activator.CreateInstance(ClassRegistry.ItemClasses[ClassOf(typeFile)]);

        public Entity SpawnEntity(string typeFile, double x, double y, double z)
        {
            var entity = (Entity)Activator.CreateInstance(ClassRegistry.EntityClasses[ClassOf(typeFile)]);
            entity.World = World;
            entity.Pos.X = x; entity.Pos.Y = y; entity.Pos.Z = z;
            entity.Initialize(new EntityProperties(), this, 0);
            return entity;
        }
    }
}
