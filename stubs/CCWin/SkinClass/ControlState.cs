// Stand-in for CCWin.SkinClass of the CCWin skin library (CSkin.dll; see CCSkinMain.cs): the state a
// skin control draws.
namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal
    }
}
