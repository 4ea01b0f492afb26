/*
 * Registers the dragon entity class and dragon item class with the game under fixed string names,
 * so asset definitions using those names get these types. It also keeps shared prefixes for asset
 * codes. Registration happens in Start, which runs on both client and server.
 */
using fantasycreatures.src.common.item;
using fantasycreatures.src.common.entity;
using Vintagestory.API.Client;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Server;
using Vintagestory.GameContent;


namespace fantasycreatures.src
{
    public class fantasycreatures : ModSystem
    {

        public override void Start(ICoreAPI api)
        {
            base.Start(api);

            ///registra a entity para uso global na API
            api.RegisterEntity("EntityDragonFC", typeof(EntityDragonFC));

                   
            ///registra o item para uso global na API
            api.RegisterItemClass("ItemDragonFC", typeof(ItemDragonFC));


        }

        public override void StartServerSide(ICoreServerAPI api)
        {
            base.StartServerSide(api);

        }

        public override void StartClientSide(ICoreClientAPI api)
        {
            base.StartClientSide(api);
        }

        //carrega tudo de uma vez..
        public override bool ShouldLoad(EnumAppSide forSide)
        {
            // Returning true loads the system on both client and server, so both sides know the
            // registered classes.
            return true;
        }



    }

    public class FCReferences
    {
        public const string MOD_ID = "fantasycreatures";
        /// <summary>
        /// Built at compile time from MOD_ID, giving "fantasycreatures:" as a prefix for asset
        /// codes.
        /// </summary>
        public const string MOD_ID_WITH_COLON = MOD_ID + ":";
        public const string GAME_ID_WITH_COLON = "game:";

    }
}
