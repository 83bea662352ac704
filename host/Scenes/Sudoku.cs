/*
 * Builds the Sudoku home scene with every UI position derived from the screen size. The factor s
 * scales measures taken from the 1242 px wide board pictures, and other sizes are fractions of the
 * width w or height h. A UI camera and a Screen Space - Camera canvas come first. They are
 * followed by the sound players, the banner, the game board with its number bar, tool bar and cell
 * prefab, the home and settings panels, the daily calendar, the level list, the game over panel
 * and the rate dialog. Two local functions, Place and Size, set each RectTransform's local
 * position and sizeDelta.
 */
using UnityEngine;
using UnityEngine.UI;
using home;
using Sudoku;
using Audio;
using Rate;
using Language;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `Sudoku` (the Sudoku app's home): the project's scripts on their objects, with their inspector values.
        // UI positions are pixels from the parent's centre; the panels wait off screen and slide to their "...Show" anchors.
        // Board pictures are 1242 px wide (SudokuBoardScp, SudokuCalendarBoardScp, SudokuLevelBoardScp): the boards take the
        // screen width. Nothing lays out here: the children of a GridLayoutGroup sit where it would put them (the clones of the
        // drop lists stay on their first drop).
        static void Sudoku(SceneBuilder b)
        {
            // On a 1080 x 1920 screen s is about 0.87, so the 1334 px board picture becomes about
            // 1160 px tall. A 1536 x 2048 screen has h / w of about 1.33 and gets board43 = 0.7;
            // 1080 x 1920 (1.78) gets 1.
            float w = b.Width, h = b.Height, s = w / 1242f;
            float board43 = h / w > 1.3f && h / w < 1.4f ? 0.7f : 1f;  // SudokuBoardScp.OnEnable: 70% on 4:3 screens
            // the UI camera looks down on the canvas, a Screen Space - Camera canvas lying in the XZ plane at its plane
            // distance 10 (CameraScp.GetPositionInWorld), one unit a pixel; the boards' cells sit 0.1 in front of it (+y)
            Camera uiCamera = b.Put<Camera>("UICamera", c => { c.orthographicSize = h / 2f; });
            // Centred ten units above the screen rectangle, which spans x 0..w and z 0..h; half of
            // h as orthographic size shows exactly h pixels of height.
            uiCamera.transform.position = new Vector3(w / 2f, 10, h / 2f);
            uiCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            b.Put<CameraScp>("UICamera");
            // The builder already added this Canvas and sized it to the screen when it made the
            // root, because the name starts with Canvas; here it is switched to Screen Space -
            // Camera on the UI camera.
            Transform canvas = b.Put<Canvas>("Canvas", c => { c.renderMode = RenderMode.ScreenSpaceCamera; c.worldCamera = uiCamera; }).transform;
            // After its 90 degree turn the camera's forward is -Y, so this puts the canvas at
            // (w/2, 0, h/2), e.g. (540, 0, 960), replacing the builder's (w/2, h/2, 0).
            canvas.position = uiCamera.transform.position + uiCamera.transform.forward * 10;
            // With this rotation the canvas's local x stays world x and its local y becomes world
            // +z, so UI up is the top of the camera's view.
            canvas.rotation = uiCamera.transform.rotation;
            b.Put<AppEntryScp>("AppEntry");
            // Clips made in place carry only a name; the scripts receive them as inspector values.
            b.Put<AudioPlayerSudokuBGScp>("AudioBackground", a => a.acBackground = new AudioClip { name = "Sudoku/Audio/Background" });
            b.Put<AudioPlayerSudokuScp>("AudioPlay", a =>
            {
                a.acWrite = new AudioClip { name = "Sudoku/Audio/Write" };
                a.acCompletePart = new AudioClip { name = "Sudoku/Audio/CompletePart" };
                a.acWin = new AudioClip { name = "Sudoku/Audio/Win" };
                a.acFail = new AudioClip { name = "Sudoku/Audio/Fail" };
            });
            Place("Canvas/SudokuBG", 0, 0, w, h);
            b.Put<SudokuBGScp>("Canvas/SudokuBG");
            // At 0.45 h above centre on a 1920 px screen, the 150 px banner's top edge sits 21 px
            // below the screen top.
            Place("Canvas/SudokuBanner", 0, 0.45f * h, w, 150);
            b.Put<SudokuBannerScp>("Canvas/SudokuBanner");
            Place("Canvas/SudokuBanner/Title", -w / 4, 0, w / 2, 100);
            Place("Canvas/SudokuBanner/Day", w / 4, 0, w / 2, 100);

            // game board: 9 x 9 cells (9 x 21 for the triplet) of 133 px from (89, 150) in its picture
            string board = "Canvas/SudokuBoard";
            // The height is the picture's 1334 px scaled by s, and the board sits 60 px above the
            // screen centre.
            Place(board, 0, 60, w, 1334 * s);
            // the triplet's thirds: 6 columns apart
            Place(board + "/Board", 6 * 133 * s * board43, 0, w, 1334 * s);
            // Grid gets the same shift as Board so the two stay aligned: 6 x 133 picture px, times
            // s and board43, is about 694 px on a 1080 px wide screen.
            Place(board + "/Grid", 6 * 133 * s * board43, 0, w, 1334 * s);
            Place(board + "/PauseImg", 0, 0, w, 1334 * s);
            Place(board + "/SlideSign_Left", -0.45f * w, 0, 60, 120);
            Place(board + "/SlideSign_Right", 0.45f * w, 0, 60, 120);
            Place(board + "/Error", -0.28f * w, 620, w / 3, 80);
            Place(board + "/Timer", 0.28f * w, 620, w / 3, 80);
            // The vertical offsets 620 and 720 from the board centre are fixed pixels, not scaled
            // by s, while the horizontal ones follow w.
            Place(board + "/ReturnButton", -0.4f * w, 720, 120, 120);
            b.Put<SudokuReturnButtonScp>(board + "/ReturnButton");
            Place(board + "/AudioButton", 0.25f * w, 720, 120, 120);
            b.Put<SudokuAudioButtonScp>(board + "/AudioButton");
            Place(board + "/PauseButton", 0.4f * w, 720, 120, 120);
            b.Put<SudokuPauseButtonScp>(board + "/PauseButton");
            Place(board + "/NumsBar", 0, -660, w, 150 * s);
            // The origin sizes are the bar's picture size; the size placed above is the same size
            // times s.
            b.Put<NumsBarScp>(board + "/NumsBar", n => { n.widthOrigin = 1242; n.heightOrigin = 150; });
            for (int i = 1; i <= 9; i++)
            {
                int n = i;
                // Cells are 133 picture px apart with 5 in the middle: Num1 sits at -4 x 133 x s
                // (about -463 px on a 1080 px screen) and Num9 at about +463.
                Place(board + "/NumsBar/Num" + n, (n - 5) * 133 * s, 0, 120 * s, 150 * s);
                b.Put<SudokuNumScp>(board + "/NumsBar/Num" + n, x => x.n = n);
                // RawImage is added straight to the object, not through Put; the texture name is
                // the fixed prefix followed by n.
                b.Obj(board + "/NumsBar/Num" + n + "/NumImg").AddComponent<RawImage>().texture = Resources.Load<Texture>("Sudoku/Nums/shuzi0" + n);
            }
            // the tools (the board sets their count and record when it loads a puzzle)
            string tools = board + "/ToolsBar";
            Place(tools, 0, -820, w, 220 * s);
            string[] toolNames = { "Tools_Undo", "Tools_Eraser", "Tools_Pencil", "Tools_Help" };
            for (int i = 0; i < toolNames.Length; i++)
            {
                // Four tools a quarter of the width apart around the centre: i = 0..3 gives -0.375
                // w, -0.125 w, 0.125 w and 0.375 w (-405, -135, 135, 405 on 1080 px); each name
                // sits 90 x s below its icon.
                Place(tools + "/" + toolNames[i], (i - 1.5f) * 0.25f * w, 20, 160 * s, 160 * s);
                Place(tools + "/" + toolNames[i] + "/Name", 0, -90 * s, 200 * s, 50 * s);
            }
            b.Put<Tools_UndoScp>(tools + "/Tools_Undo");
            b.Put<Tools_EraserScp>(tools + "/Tools_Eraser");
            b.Put<Tools_PencilScp>(tools + "/Tools_Pencil");
            b.Put<Tools_HelpScp>(tools + "/Tools_Help");
            Place(tools + "/Tools_Help/Num/Text", 60 * s, 60 * s, 60 * s, 50 * s);
            b.Put<ToolsBarScp>(tools, t => { t.widthOrigin = 1242; t.heightOrigin = 220; });

            GameObject numPref = b.Prefab("numPref");
            // The origin size 133 is one board cell in picture pixels and matches the prefab's own
            // size set next.
            b.Put<SudokuNumPrefScp>(numPref, "", n => { n.originWidth = 133; n.originHeigh = 133; });
            Size(numPref.transform, 133, 133);
            b.Obj(numPref, "BG");
            b.Obj(numPref, "Outline");
            b.Obj(numPref, "Num");
            for (int i = 0; i < 9; i++)
            {
                // Draft digits form a 3 x 3 grid 40 px apart: i % 3 picks the column and i / 3 the
                // row from the top, so Num1 is at (-40, 40), Num5 at the centre and Num9 at (40,
                // -40).
                b.Obj(numPref, "NumDraft/Num" + (i + 1)).transform.localPosition = new Vector3((i % 3 - 1) * 40, (1 - i / 3) * 40, 0);
            }
            // Added after its children and the cell prefab are in place; its origin size is the
            // 1242 x 1334 picture that s was taken from.
            b.Put<SudokuBoardScp>(board, x => { x.originWidth = 1242; x.originHeight = 1334; x.numPref = numPref.transform; });

            // home panel with the six mode buttons, and the settings that slide over it
            Place("Canvas/SudokuHomeShow", 0, 0, 0, 0);
            // Off screen to the left: on 1080 px the panel's centre is at -1080, so its 972 px
            // width ends at -594, beyond the screen edge at -540.
            Place("Canvas/SudokuHome", -w, 0, 0.9f * w, 0.8f * h);
            b.Put<SudokuHomeScp>("Canvas/SudokuHome");
            Place("Canvas/SudokuHome/Title", 0, 0.3f * h, 0.8f * w, 200);
            Place("Canvas/SudokuHome/GameBoard", 0, 0, 0.8f * w, 0.45f * h);
            // Here the origin size equals the placed size in screen pixels, not a picture size.
            b.Put<GameBoardScp>("Canvas/SudokuHome/GameBoard", g => { g.originWidth = 0.8f * w; g.originHeigh = 0.45f * h; });
            string[] modeButtons = { "Tiaozhan", "Rongyi", "Putong", "Kunnan", "Dashi", "Share" };
            for (int i = 0; i < modeButtons.Length; i++)
            {
                // The six buttons take six consecutive GAMEMODE values starting at
                // SUDOKU_MEIRITIAOZHAN, so the array must follow that enum's order.
                GameStarterScp.GAMEMODE mode = GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN + i;
                // Rows 0.07 h apart centred on the board: i = 0 at 0.175 h down to i = 5 at -0.175
                // h, i.e. 336 to -336 on a 1920 px screen.
                Place("Canvas/SudokuHome/GameBoard/" + modeButtons[i], 0, (2.5f - i) * 0.07f * h, 0.6f * w, 0.06f * h);
                b.Put<SudokuGameButtonScp>("Canvas/SudokuHome/GameBoard/" + modeButtons[i], g => g.gameMode = mode);
            }
            Place("Canvas/SudokuHome/OptionBoard", 0, -0.32f * h, 0.8f * w, 150);
            b.Put<OptionBoardScp>("Canvas/SudokuHome/OptionBoard", o => { o.originWidth = 0.8f * w; o.originHeigh = 150; });
            Place("Canvas/SudokuHome/OptionBoard/Return", -0.2f * w, 0, 0.3f * w, 120);
            b.Put<SudokuHomeReturnScp>("Canvas/SudokuHome/OptionBoard/Return");
            Place("Canvas/SudokuHome/OptionBoard/Setting", 0.2f * w, 0, 0.3f * w, 120);
            b.Put<SudokuHomeSettingScp>("Canvas/SudokuHome/OptionBoard/Setting");

            string setting = "Canvas/SudokuSetting";
            Place(setting, w, 0, 0.9f * w, 0.8f * h);
            b.Put<SudokuSettingScp>(setting);
            Place(setting + "/ReturnButton", 0, -0.35f * h, 0.3f * w, 120);
            b.Put<SudokuSettingReturnButtonScp>(setting + "/ReturnButton");
            Place(setting + "/Board", 0, 0, 0.8f * w, 0.6f * h);
            b.Put<SudokuSettingBoardScp>(setting + "/Board", x => { x.originWidth = 0.8f * w; x.originHeigh = 0.6f * h; });
            string[] toggles = { "Timer", "Error", "Audio", "DraftHL" };
            for (int i = 0; i < toggles.Length; i++)
            {
                // Cast by index, so the names must follow ToggleSettingType's order.
                SudokuSettingToggleScp.ToggleSettingType type = (SudokuSettingToggleScp.ToggleSettingType)i;
                string toggle = setting + "/Board/SudokuSettingToggle" + toggles[i];
                // Rows 0.12 h apart, from 0.24 h down to -0.12 h for the fourth toggle.
                Place(toggle, 0, (2 - i) * 0.12f * h, 0.8f * w, 0.1f * h);
                Place(toggle + "/Label", -0.2f * w, 30, 0.4f * w, 60);
                Place(toggle + "/Info", -0.2f * w, -30, 0.4f * w, 50);
                SudokuSettingToggleScp scp = b.Put<SudokuSettingToggleScp>(toggle, t => t.type = type);
                // wired as in the scene: the sound button's SwitchValue sets isOn and relies on it
                scp.GetComponent<Toggle>().onValueChanged.AddListener(v => scp.OnValueChanged());
            }
            // the language list
            Place(setting + "/Board/LanguageSetting", 0, -2 * 0.12f * h, 0.8f * w, 0.1f * h);
            // The language list, placed just above at -0.24 h, takes the fifth row of the toggle
            // column, where i = 4 would fall.
            b.Put<LanguageSettingScp>(setting + "/Board/LanguageSetting");
            b.Put<LanguageSettingContentScp>(setting + "/Board/LanguageSetting/Template/Viewport/Content");

            // daily challenge calendar: 6 x 7 days of 146.5 px from (184, 192) in its 1242 x 1200 picture
            string calendar = "Canvas/SudokuCalendar";
            Place("Canvas/SudokuCalendarShow", 0, 0, 0, 0);
            Place(calendar, w, 0, w, h);
            // The calendar's mode is fixed to SUDOKU_MEIRITIAOZHAN, the first value the home
            // buttons use.
            b.Put<SudokuCalendarScp>(calendar, c => c.gameMode = GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN);
            Place(calendar + "/Board", 0, 0, w, 1200 * s);
            // The titles and buttons sit 700 x s from the centre, 100 x s beyond the board's half
            // height of 600 x s.
            Place(calendar + "/Board/Banner/Title", 0, 700 * s, 0.6f * w, 100);
            Place(calendar + "/Board/Day", 0, 0, w, 1200 * s);
            Place(calendar + "/Board/SureButton", 0.2f * w, -700 * s, 0.3f * w, 120);
            b.Put<SudokuCalendarSureButtonScp>(calendar + "/Board/SureButton");
            Place(calendar + "/Board/ReturnButton", -0.2f * w, -700 * s, 0.3f * w, 120);
            b.Put<SudokuCalendarReturnButtonScp>(calendar + "/Board/ReturnButton");
            string month = calendar + "/Board/Month";
            Place(month, 0, 460 * s, w, 120 * s);
            Place(month + "/Label", -0.1f * w, 0, 0.3f * w, 100 * s);
            Place(month + "/Progress", 0.25f * w, 0, 0.2f * w, 100 * s);
            b.Put<MonthProgressScp>(month + "/Progress");
            Place(month + "/ArrowDown", 0.08f * w, 0, 80 * s, 80 * s);
            b.Put<MonthArrowDownScp>(month + "/ArrowDown");
            Place(month + "/ArrowLeft", -0.42f * w, 0, 80 * s, 80 * s);
            b.Put<MonthArrowLeftScp>(month + "/ArrowLeft");
            Place(month + "/ArrowRight", 0.42f * w, 0, 80 * s, 80 * s);
            b.Put<MonthArrowRightScp>(month + "/ArrowRight");
            Place(month + "/DropList", 0, -500 * s, 0.9f * w, 700 * s);
            Place(month + "/DropList/Drop01", -0.3f * w, 230 * s, 0.25f * w, 200 * s);
            b.Put<MonthDropScp>(month + "/DropList/Drop01");
            Place(month + "/DropList/Drop01/Label", 0, 30 * s, 0.2f * w, 80 * s);
            Place(month + "/DropList/Drop01/Progress", 0, -50 * s, 0.2f * w, 60 * s);
            b.Put<MonthProgressScp>(month + "/DropList/Drop01/Progress");
            // Added after its drop and that drop's progress script; its origin size equals its
            // placed size.
            b.Put<MonthDropListScp>(month + "/DropList", d => { d.originWidth = 0.9f * w; d.originHeight = 700 * s; });
            b.Put<MonthScp>(month);
            GameObject dayPref = b.Prefab("dayPref");
            b.Put<DayPrefScp>(dayPref, "");
            Size(dayPref.transform, 146.5f, 146.5f);
            foreach (string part in new string[] { "Day", "Outline", "Circle", "CircleBG", "Hook" })
            {
                b.Obj(dayPref, part);
            }
            b.Put<SudokuCalendarBoardScp>(calendar + "/Board", c => c.dayPref = dayPref.transform);

            // level list: 16 levels a page
            string level = "Canvas/SudokuLevel";
            Place("Canvas/SudokuLevelShow", 0, 0, 0, 0);
            Place(level, w, 0, w, h);
            b.Put<SudokuLevelScp>(level);
            Place(level + "/Board", 0, 0, w, 1200 * s);
            b.Put<SudokuLevelBoardScp>(level + "/Board");
            Place(level + "/Board/Banner/Title", 0, 700 * s, 0.6f * w, 100);
            Place(level + "/Board/SureButton", 0.2f * w, -700 * s, 0.3f * w, 120);
            b.Put<SudokuLevelSureScp>(level + "/Board/SureButton");
            Place(level + "/Board/SureButton/Text", 0, 0, 0.3f * w, 100);
            Place(level + "/Board/ReturnButton", -0.2f * w, -700 * s, 0.3f * w, 120);
            b.Put<SudokuLevelReturnScp>(level + "/Board/ReturnButton");
            Place(level + "/Board/ReturnButton/Text", 0, 0, 0.3f * w, 100);
            string page = level + "/Board/Page";
            Place(page, 0, 0, w, 1200 * s);
            Place(page + "/Label", 0, 480 * s, 0.4f * w, 100 * s);
            Place(page + "/ArrowLeft", -0.42f * w, 480 * s, 80 * s, 80 * s);
            b.Put<SudokuLevelPageArrowLeftScp>(page + "/ArrowLeft");
            Place(page + "/ArrowRight", 0.42f * w, 480 * s, 80 * s, 80 * s);
            b.Put<SudokuLevelPageArrowRightScp>(page + "/ArrowRight");
            Place(page + "/DropList", 0, -40 * s, 0.9f * w, 900 * s);
            // The single drop sits toward the top left of the list, 0.34 w left and 340 x s up.
            Place(page + "/DropList/Drop01", -0.34f * w, 340 * s, 0.2f * w, 200 * s);
            b.Put<SudokuLevelDropScp>(page + "/DropList/Drop01");
            foreach (string part in new string[] { "Label", "Outline", "Hook" })
            {
                Place(page + "/DropList/Drop01/" + part, 0, 0, 0.2f * w, 200 * s);
            }
            b.Put<SudokuLevelDropListScp>(page + "/DropList", d => { d.originWidth = 0.9f * w; d.originHeight = 900 * s; });
            b.Put<SudokuLevelPageScp>(page);

            // game over panel
            string over = "Canvas/SudokuGameOver";
            Place("Canvas/SudokuGameOverShow", 0, 0, 0, 0);
            // Waits below the screen at -h, unlike the side panels at -w or +w.
            Place(over, 0, -h, 0.9f * w, 0.6f * h);
            b.Put<SudokuGameOverScp>(over);
            Place(over + "/Star", 0, 0.25f * h, 300, 300);
            Place(over + "/Board/Title", 0, 0.15f * h, 0.6f * w, 100);
            string[] infos = { "Game", "Date", "Cost", "Error" };
            Place(over + "/Board/InfoBar", 0, 0, 0.8f * w, 0.2f * h);
            for (int i = 0; i < infos.Length; i++)
            {
                // Four rows 0.045 h apart centred on the bar, with labels at -0.2 w and values at
                // +0.2 w; on a 1920 px screen the rows lie at 129.6, 43.2, -43.2 and -129.6.
                Place(over + "/Board/InfoBar/" + infos[i], -0.2f * w, (1.5f - i) * 0.045f * h, 0.3f * w, 0.04f * h);
                Place(over + "/Board/InfoBar/" + infos[i] + "Info", 0.2f * w, (1.5f - i) * 0.045f * h, 0.4f * w, 0.04f * h);
            }
            b.Put<SudokuGameOverInfoScp>(over + "/Board/InfoBar", i => { i.originWidth = 0.8f * w; i.originHeigh = 0.2f * h; });
            Place(over + "/ButtonBar", 0, -0.2f * h, 0.8f * w, 150);
            b.Put<SudokuGameOverButtonBarScp>(over + "/ButtonBar", x => { x.originWidth = 0.8f * w; x.originHeight = 150; });
            // Three buttons 0.27 w apart: sure on the left, return in the centre, relive on the
            // right.
            Place(over + "/ButtonBar/SureButton", -0.27f * w, 0, 0.25f * w, 120);
            b.Put<SudokuGameOverSureButtonScp>(over + "/ButtonBar/SureButton");
            Place(over + "/ButtonBar/ReturnButton", 0, 0, 0.25f * w, 120);
            b.Put<SudokuGameOverReturnButtonScp>(over + "/ButtonBar/ReturnButton");
            Place(over + "/ButtonBar/ReliveButton", 0.27f * w, 0, 0.25f * w, 120);
            b.Put<GameOverReliveButtonScp>(over + "/ButtonBar/ReliveButton");

            // rate dialog (hides itself in Awake until RateScp.ShowRate)
            Place("Canvas/Rate", 0, 0, 0.8f * w, 0.4f * h);
            Place("Canvas/Rate/Title", 0, 0.12f * h, 0.6f * w, 100);
            Place("Canvas/Rate/Info", 0, 0, 0.7f * w, 200);
            Place("Canvas/Rate/Yes", 0.2f * w, -0.13f * h, 0.3f * w, 120);
            b.Put<RateYesScp>("Canvas/Rate/Yes");
            Place("Canvas/Rate/No", -0.2f * w, -0.13f * h, 0.3f * w, 120);
            b.Put<RateNoScp>("Canvas/Rate/No");
            b.Put<RateScp>("Canvas/Rate");

            // a UI object at (x, y) pixels from its parent's centre, w x h pixels
            void Place(string path, float x, float y, float width, float height)
            {
                // As a local function, Place is in scope from the top of the method; it only
                // positions and sizes, adding no component.
                GameObject obj = b.Obj(path);
                obj.transform.localPosition = new Vector3(x, y, 0);
                Size(obj.transform, width, height);
            }

            // The cast throws InvalidCastException unless the transform is a RectTransform, so
            // Size suits UI objects and UI prefabs only.
            void Size(Transform t, float width, float height)
            {
                ((RectTransform)t).sizeDelta = new Vector2(width, height);
            }
        }
    }
}
