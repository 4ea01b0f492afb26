// The start: plays the game's part, which can't be had here. Input: x y z ticks animation
using System.Globalization;
using System.Text.Json;
using Vintagestory.API.Common;
using Vintagestory.GameContent;

// Arg gives the argument at position i, or the fallback when fewer arguments were passed. Num
// parses it with the invariant culture, so "70.5" reads the same on every locale, and text that is
// not a number throws.
string Arg(int i, string fallback) => args.Length > i ? args[i] : fallback;
double Num(int i, string fallback) => double.Parse(Arg(i, fallback), CultureInfo.InvariantCulture);
double x = Num(0, "0"), y = Num(1, "70"), z = Num(2, "0");
// The cast truncates, so "60.9" runs 60 ticks.
int ticks = (int)Num(3, "60");
string animation = Arg(4, "attack");

string modFolder = AppContext.BaseDirectory;
// modinfo.json must sit next to the binary, and its modid names the folder the asset files are
// read from.
string modId = JsonDocument.Parse(File.ReadAllText(modFolder + "modinfo.json")).RootElement.GetProperty("modid").GetString();
string assets = Path.Combine(modFolder, "assets", modId);

// Each side gets its own CoreAPI and world, so the spawns of one side never show up under the
// other.
foreach (var side in new[] { EnumAppSide.Server, EnumAppSide.Client })
{
    var api = new CoreAPI(side);
    if (!api.Load(new fantasycreatures.src.fantasycreatures())) continue;
    var item = api.CreateItem(Path.Combine(assets, "itemtypes", "dragon.json"));
    var dragon = api.SpawnEntity(Path.Combine(assets, "entities", "dragon.json"), x, y, z);
    Console.WriteLine($"{side}: made {dragon.GetType().Name} and {item.GetType().Name}; {ticks} ticks of \"{animation}\"");
    dragon.AnimManager.Active.Add(animation);
    // Each tick passes 0.05 seconds, so the default of 60 ticks covers 3 seconds.
    for (int tick = 0; tick < ticks; tick++) dragon.OnGameTick(0.05f);
    foreach (var fire in api.World.Spawned)
        Console.WriteLine(FormattableString.Invariant(
            $"  spawn at ({fire.MinPos.X}, {fire.MinPos.Y}, {fire.MinPos.Z}) colour {fire.Color:X8} min size {fire.MinSize} {fire.ParticleModel} gravity {fire.GravityEffect}"));
    Console.WriteLine($"{side}: {api.World.Spawned.Count} particle spawns");
}
