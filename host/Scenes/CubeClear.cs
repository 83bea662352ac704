/*
 * Builds the CubeClear game scene through SceneBuilder. It sets up a top-down main camera, a UI
 * camera inside Canvas, the scene's sound player and a cube prefab. It then builds one identical
 * score, tool, panel and chart layout on both Canvas and Canvas2, followed by the rate prompt.
 * Last comes the CubeClear world root with its two boards, three blueprint slots and effect
 * objects. The three helpers only place an object by its slash path or add a chart's scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using CubeClear;
using AudioControl;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `CubeClear`: the project's scripts on their objects, with their inspector values.
        // World objects lie on the XZ plane (the root is scaled to the screen in CubeClearBGScp.Start), the
        // camera looks down; both canvases use a camera that maps UI positions (pixels) to themselves.
        static void CubeClear(SceneBuilder b)
        {
            // Camera is not a MonoBehaviour, so Put fetches the object's existing Camera with
            // GetComponent instead of adding one; MainCameraScp below is added fresh.
            Camera main = b.Put<Camera>("Main Camera", tag: "MainCamera");
            // Ten units above the board plane; the 90 degree turn about X points the view straight
            // down -Y onto XZ.
            main.transform.position = new Vector3(0, 10, 0);
            main.transform.rotation = Quaternion.Euler(90, 0, 0);
            b.Put<MainCameraScp>("Main Camera");
            // Half the screen height as orthographic size makes the view exactly Height pixels
            // tall (960 on a 1920 px screen), so one UI pixel is one unit.
            Camera uiCamera = b.Put<Camera>("Canvas/UICamera", c => { c.orthographicSize = b.Height / 2f; });
            // Ten units back along -Z, so the canvas plane at z = 0 lies in front of this camera.
            uiCamera.transform.localPosition = new Vector3(0, 0, -10);
            b.Put<VoicePlayScp>("VoicePlay", v =>  // the scene's own: its Start destroys it when the home's one lives on
            {
                // Only the touch clip and the three cubeclear clips are set for this scene, loaded
                // from Resources under Audio/.
                v.acTouch = Resources.Load<AudioClip>("Audio/touch");
                v.acCubeClearLose = Resources.Load<AudioClip>("Audio/cubeclear_lose");
                v.acCubeClearPlace = Resources.Load<AudioClip>("Audio/cubeclear_place");
                v.acCubeClearClear = Resources.Load<AudioClip>("Audio/cubeclear_clear");
            }, tag: "VoicePlay");

            GameObject cube = b.Prefab("Cube");
            // The path "" puts the piece script on the prefab's root itself.
            b.Put<CubeClearPieceScp>(cube, "");

            // Canvas2 also starts with "Canvas", so the builder gives it a Canvas component sized
            // and centred on the screen as well.
            foreach (string canvas in new string[] { "Canvas", "Canvas2" })
            {
                // The builder already added this Canvas when it made the root, so this only points
                // its worldCamera at the shared UI camera.
                b.Put<Canvas>(canvas, c => c.worldCamera = uiCamera);
                // Pixels from the canvas centre: on a 1080 x 1920 screen, (-300, 820) is 300 px
                // left of centre and 140 px below the top edge.
                CubeClearUI(b, canvas + "/ScoreCurrent", -300, 820);
                b.Put<ScoreScp>(canvas + "/ScoreCurrent");
                CubeClearUI(b, canvas + "/ScoreHighest", 300, 820);
                b.Put<ScoreScp>(canvas + "/ScoreHighest");
                CubeClearUI(b, canvas + "/ScoreLevel", -300, 720);
                b.Put<ScoreScp>(canvas + "/ScoreLevel", s => s.scoreBoardNum = 2);
                CubeClearUI(b, canvas + "/ScorePass", 300, 720);
                b.Put<ScoreScp>(canvas + "/ScorePass");
                CubeClearUI(b, canvas + "/ScoreBar", 0, 640);
                b.Put<ScoreBarScp>(canvas + "/ScoreBar");
                CubeClearUI(b, canvas + "/ScoreInfoText", 0, 580);
                b.Put<RoundBoardScp>(canvas + "/RoundBoard", active: false).transform.localPosition = new Vector3(0, 115, 0);
                b.Put<ScoreScp>(canvas + "/RoundBoard/ScoreLevel", s => s.scoreBoardNum = 2);
                b.Put<PraiseImgScp>(canvas + "/PraiseImg", active: false).transform.localPosition = new Vector3(0, 115, 0);
                b.Put<ScoreRankPraiseImgScp>(canvas + "/ScoreRankPraiseImg", active: false).transform.localPosition = new Vector3(0, 300, 0);

                // Each index is cast straight to ToolsType, so this order must match the enum;
                // index 3, for example, gives the Hammer button (ToolsType)3.
                string[] tools = { "Lucky", "Colour", "Refresh", "Hammer", "Add", "Undo" };
                for (int i = 0; i < tools.Length; i++)
                {
                    ToolsButtonScp.ToolsType type = (ToolsButtonScp.ToolsType)i;
                    // Six slots 150 px apart from -450: Lucky at -450 through Undo at 300, which
                    // leaves 450 for the gift button.
                    CubeClearUI(b, canvas + "/Tools" + tools[i] + "Button", -450 + 150 * i, -400);
                    b.Put<ToolsButtonScp>(canvas + "/Tools" + tools[i] + "Button", t => t.toolsType = type);
                    b.Put<Button>(canvas + "/Tools" + tools[i] + "Button");
                }
                CubeClearUI(b, canvas + "/ToolsGiftButton", 450, -400);
                // The gift button reuses the hammer type, with its count set to 0.
                b.Put<ToolsButtonScp>(canvas + "/ToolsGiftButton", t => { t.toolsType = ToolsButtonScp.ToolsType.TOOLS_HAMMER; t.number = 0; });
                b.Put<Button>(canvas + "/ToolsGiftButton");
                CubeClearUI(b, canvas + "/ToolsStatisticsButton", -450, 900);
                CubeClearUI(b, canvas + "/ToolsPauseButton", 450, 900);
                b.Obj(canvas + "/ToolsOverClueImg", active: false).transform.localPosition = new Vector3(0, -250, 0);
                b.Obj(canvas + "/ToolsGiftImg", active: false);
                b.Obj(canvas + "/ToolsUndoImg", active: false);
                b.Put<ToolsUndoSureButtonScp>(canvas + "/ToolsUndoImg/ToolsUndoSureButton");
                b.Obj(canvas + "/ToolsStatisticsImg", active: false);
                CubeClearChart(b, canvas + "/ToolsStatisticsImg");
                b.Obj(canvas + "/ToolsPauseImg", active: false);
                b.Put<ToolsVoiceButtonScp>(canvas + "/ToolsPauseImg/ToolsVoiceButton");
                b.Obj(canvas + "/ToolsPauseImg/CubeClearHelpButton/CubeClearHelpImg", active: false);
                b.Put<CubeClearHelpSureButtonScp>(canvas + "/ToolsPauseImg/CubeClearHelpButton/CubeClearHelpImg/CubeClearHelpSureButton");
                b.Put<VideoBGScp>(canvas + "/VideoBG", active: false);
                b.Put<TipsVideoScp>(canvas + "/VideoBG/TipsVideo");
                b.Put<GameOverImgScp>(canvas + "/GameOverImg", active: false);
                CubeClearChart(b, canvas + "/GameOverImg/GameOverStatisticModImg/GameOverStatisticImg");
            }
            // Built once, after both canvases; it also makes a root object named UICamera,
            // separate from Canvas/UICamera above.
            CanvasRate(b);

            b.Put<CubeClearBGScp>("CubeClear"); // after the canvases: the UI starts before the board

            // Both boards share one spot; the isSix flag is the only inspector value that differs
            // between their scripts.
            CubeClearWorld(b, "CubeClear/BoardFour", 0, 0.6f);
            b.Put<CubeClearBoardScp>("CubeClear/BoardFour", s => s.cubePref = cube);
            CubeClearWorld(b, "CubeClear/BoardSix", 0, 0.6f);
            b.Put<CubeClearBoardScp>("CubeClear/BoardSix", s => { s.cubePref = cube; s.isSix = true; });
            string[] locations = { "Left", "Middle", "Right" };
            for (int i = 0; i < locations.Length; i++)
            {
                // Cast by index like the tools, so Left, Middle, Right must follow
                // BluePrintLocation's order; x runs -3, 0, 3.
                BluePrintScp.BluePrintLocation location = (BluePrintScp.BluePrintLocation)i;
                CubeClearWorld(b, "CubeClear/BluePrintMod" + locations[i] + "Four", -3 + 3 * i, -3.2f);
                b.Put<BluePrintModScp>("CubeClear/BluePrintMod" + locations[i] + "Four");
                CubeClearWorld(b, "CubeClear/BluePrintMod" + locations[i] + "Six", -3 + 3 * i, -3.2f);
                b.Put<BluePrintModScp>("CubeClear/BluePrintMod" + locations[i] + "Six");
                b.Put<BluePrintScp>("CubeClear/BluePrint" + locations[i], s => s.location = location);
            }
            foreach (string effect in new string[] { "Finger", "Hammer", "Add/AddPlane", "Gift/GiftPlane" })
            {
                // One unit up from the board plane, toward the camera at y = 10.
                b.Obj("CubeClear/" + effect).transform.localPosition = new Vector3(0, 1, 0);
            }
        }

        // a UI object at (x, y) pixels from the screen centre
        static void CubeClearUI(SceneBuilder b, string path, float x, float y)
        {
            b.Obj(path).transform.localPosition = new Vector3(x, y, 0);
        }

        // a world object at (x, z) in the root's 10 x 10 screen space
        static void CubeClearWorld(SceneBuilder b, string path, float x, float z)
        {
            b.Obj(path).transform.localPosition = new Vector3(x, 0, z);
        }

        // a statistics chart with its four period buttons
        static void CubeClearChart(SceneBuilder b, string path)
        {
            b.Put<ToolsStatisticsImgScp>(path);
            string[] dims = { "Day", "Week", "Month", "History" };
            for (int i = 0; i < dims.Length; i++)
            {
                // The cast starts at 1: Day gets Dimension 1 and History gets 4, so value 0 is
                // given to no button here.
                ToolsStatisticsDimButtonScp.Dimension dim = (ToolsStatisticsDimButtonScp.Dimension)(i + 1);
                b.Put<ToolsStatisticsDimButtonScp>(path + "/DimLayout/Dim" + dims[i] + "Button", d => d.dimension = dim);
            }
        }
    }
}
