namespace pelronor
{
    /// <summary>
    /// Business terms (BT-n) of EN 16931 by their number, as cls_code_spez.p_v_listen_eintrag takes them.
    /// </summary>
    internal enum BT
    {
        BT_132 = 132,
        BT_146 = 146,
        BT_147 = 147,
        BT_148 = 148,
        BT_149 = 149,
        BT_150 = 150
    }
}
