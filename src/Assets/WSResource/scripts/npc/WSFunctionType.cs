namespace Games.GlobalDefine
{
    // What a town NPC offers when clicked; read from the NPC config's "function" number (0 = nothing).
    public enum WSFunctionType
    {
        INVALID = 0,    // no function, as NONE: UI3dNpcDetail tests INVALID where RPGNPCManage tests NONE
        NONE = 0,
        /// <summary>
        /// Values are read from the NPC config rows, so renumbering them changes what existing rows
        /// mean.
        /// </summary>
        SKY_LADDER = 1,
        SIGN = 2,
        MONEY_TREE = 3,
        BLACK_MARKET = 4,
        GIFT_MESSENGER = 5,
        NPC_RANKING = 6
    }
}
