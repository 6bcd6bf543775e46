// Stand-in for the SkinCoreMain window of the CSkin skin library, which no registry serves here:
// the button styles the live window's alerts name.
namespace CSkin
{
    public class SkinCoreMain
    {
        public enum BUTTONSTYLE
        {
            ONLYYESNO
        }
    }
}
