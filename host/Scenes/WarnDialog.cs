using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class SceneTables
    {
        // The prefab Resources/Dialog/WarnDialog that WarnDialog.OpenWarnDialog puts under `Canvas`:
        // the message `Text` and the `Button` that closes the dialog (or quits the app).
        static void WarnDialogPrefab(SceneBuilder b)
        {
            GameObject dialog = b.Prefab("WarnDialog");
            b.Put<WarnDialog>(dialog, "");
            b.Put<Text>(dialog, "Text");
            b.Put<Button>(dialog, "Button");
            b.Resource("Dialog/WarnDialog", dialog);
        }
    }
}
