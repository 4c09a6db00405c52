/*
 * One shared MidenoGridBase, whose GridBool and GridInt the config loaders call with a default.
 */
namespace Mideno.Common.UI
{
    public class MidenoGridManage : MidenoSingleton<MidenoGridManage>
    {
        public MidenoGridBase MidenoGridBase { get; protected set; }

        public MidenoGridManage()
        {
            MidenoGridBase = new MidenoGridBase();
        }
    }
}
