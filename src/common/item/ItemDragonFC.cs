/*
 * Declares an item class that adds nothing to the base Item; the mod registers it as ItemDragonFC.
 */
using fantasycreatures.src.common.entity;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Datastructures;
using Vintagestory.API.Client;
using Vintagestory.API.MathTools;
using Vintagestory.API.Server;


namespace fantasycreatures.src.common.item
{
    public class ItemDragonFC : Item
    {


    }

}
