/*
 * Loads the mod into a fresh CoreAPI for one side per test, then checks the classes it registered,
 * the item and dragon built from their asset files, and the dragon's fire particles. Dragons
 * always spawn at (10, 70, -5). Tick replaces the world's random source with one fixed draw,
 * activates one animation and runs a single 0.05-second tick. Whether fire appears then depends
 * only on the draw, the animation and the side, and each appearance shows up as a recorded spawn
 * in api.World.Spawned.
 */
using System.Text.Json;
using fantasycreatures.src;
using fantasycreatures.src.common.entity;
using fantasycreatures.src.common.item;
using Vintagestory.API.Common;
using Vintagestory.API.MathTools;
using Vintagestory.GameContent;
using Xunit;

public class ModTests
{
    /// <summary>
    /// The folder is named by the mod id, which matches the layout Program.cs reads from.
    /// </summary>
    static readonly string Assets = Path.Combine(AppContext.BaseDirectory, "assets", FCReferences.MOD_ID);

    static CoreAPI Side(EnumAppSide side)
    {
        var api = new CoreAPI(side);
        Assert.True(api.Load(new fantasycreatures.src.fantasycreatures()));
        return api;
    }

    static EntityDragonFC Dragon(CoreAPI api) =>
        Assert.IsType<EntityDragonFC>(api.SpawnEntity(Path.Combine(Assets, "entities", "dragon.json"), 10, 70, -5));

    /// <summary>
    /// Only NextDouble is fixed, so every call returns the given draw. Other Random methods still
    /// give random values.
    /// </summary>
    class FixedDraw(double draw) : Random
    {
        public override double NextDouble() => draw;
    }

    static (CoreAPI, EntityDragonFC) Tick(double draw, string animation, EnumAppSide side)
    {
        var api = Side(side);
        // The world's Rand is swapped before the dragon spawns, so every draw the mod makes
        // through this world gets the fixed value.
        api.World.Rand = new FixedDraw(draw);
        var dragon = Dragon(api);
        dragon.AnimManager.Active.Add(animation);
        dragon.OnGameTick(0.05f);
        return (api, dragon);
    }

    [Theory]
    [InlineData(EnumAppSide.Server)]
    [InlineData(EnumAppSide.Client)]
    public void ModLoadsAndRegistersItsClassesOnBothSides(EnumAppSide side)
    {
        var registry = Side(side).ClassRegistry;
        Assert.Equal(typeof(EntityDragonFC), registry.EntityClasses["EntityDragonFC"]);
        Assert.Equal(typeof(ItemDragonFC), registry.ItemClasses["ItemDragonFC"]);
    }

    [Fact]
    public void DragonFromItsAssetSetsUpFireBreathOnInitialize()
    {
        var fire = Dragon(Side(EnumAppSide.Client)).CreatureFC.ParticlesFC.Particle_FireBreath;
        Assert.Equal(ColorUtil.ToRgba(255, 253, 67, 10), fire.Color);
        Assert.Equal((0, 0.25, 0), (fire.MinPos.X, fire.MinPos.Y, fire.MinPos.Z));
        Assert.Equal((0.5f, 0.75f, EnumParticleModel.Quad), (fire.MinSize, fire.MaxSize, fire.ParticleModel));
        Assert.Equal((EnumTransformFunction.QUADRATIC, -0.6f), (fire.SizeEvolve.Transform, fire.SizeEvolve.Factor));
    }

    [Fact]
    public void DragonItemFromItsAsset() =>
        Assert.IsType<ItemDragonFC>(Side(EnumAppSide.Client).CreateItem(Path.Combine(Assets, "itemtypes", "dragon.json")));

    [Fact]
    public void AssetsAreInTheModsDomain()
    {
        var modinfo = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "modinfo.json")));
        Assert.Equal(FCReferences.MOD_ID, modinfo.RootElement.GetProperty("modid").GetString());
        // This links the modid in modinfo.json to FCReferences.MOD_ID and to a folder that exists.
        // If they differed, the paths built from Assets would miss the asset files.
        Assert.True(Directory.Exists(Assets));
    }

    [Fact]
    public void AttackingDragonBreathesFireOnTheClientOnADrawAbove08()
    {
        var (api, dragon) = Tick(0.81, "attack", EnumAppSide.Client);
        var fire = Assert.Single(api.World.Spawned);
        Assert.Equal((10, 72.6, -5), (fire.MinPos.X, fire.MinPos.Y, fire.MinPos.Z));
        Assert.Equal((10, 70, -5), (dragon.Pos.X, dragon.Pos.Y, dragon.Pos.Z));
        Assert.Equal(ColorUtil.ToRgba(240, 244, 113, 8), fire.Color);
        Assert.Equal((0.6f, 0.4f, EnumParticleModel.Cube), (fire.MinSize, fire.GravityEffect, fire.ParticleModel));
        Assert.Equal(EnumTransformFunction.LINEAR, fire.OpacityEvolve.Transform);
    }

    /// <summary>
    /// Each case breaks one condition for fire. A draw of exactly 0.8 gives no fire, so the bound
    /// is strict. An idle dragon gives none at 0.9, and the server side gives none even when
    /// attacking at 0.9.
    /// </summary>
    [Theory]
    [InlineData(0.8, "attack", EnumAppSide.Client)]
    [InlineData(0.9, "idle", EnumAppSide.Client)]
    [InlineData(0.9, "attack", EnumAppSide.Server)]
    public void NoFireWithoutAttackOnTheClientAndADrawAbove08(double draw, string animation, EnumAppSide side)
    {
        Assert.Empty(Tick(draw, animation, side).Item1.World.Spawned);
    }
}
