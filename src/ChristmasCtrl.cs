/// <summary>
/// Holds a ChristmasMod and ChristmasView in the inherited base-class fields.
/// </summary>
public class ChristmasCtrl : ChristmasCtrlbase<ChristmasMod, ChristmasView>
{
    public ChristmasCtrl(ChristmasMod mod, ChristmasView view)
    {
        Mod = mod;
        View = view;
    }
}
