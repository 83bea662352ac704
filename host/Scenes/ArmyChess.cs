using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArmyChess;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `ArmyChess`: the project's scripts on their objects, with their inspector values.
        // Order = Start order: the panels' buttons before the scripts that hide the panels, the UI before ChessBoardScp.
        static void ArmyChess(SceneBuilder b)
        {
            // prefabs: the board piece (PieceScp, children Camp, Role, Outline), the route arrow, the piece in the UI
            GameObject piece = b.Prefab("Piece");
            b.Put<PieceScp>(piece, "");
            b.Obj(piece, "Camp");
            b.Obj(piece, "Role");
            b.Put<PieceOutlineScp>(piece, "Outline");
            GameObject arrow = b.Prefab("Arrow");
            b.Put<ArrowScp>(arrow, "");
            GameObject uiPiece = b.Prefab("PieceInUI");
            b.Put<PieceInUIScp>(uiPiece, "");
            b.Obj(uiPiece, "Camp");
            b.Obj(uiPiece, "Role");
            b.Obj(uiPiece, "Outline");

            // the scene's own sound player: started from the home, its Start finds the home's one and destroys itself
            b.Put<AudioSource>("VoicePlay", tag: "VoicePlay");
            b.Put<AudioControl.VoicePlayScp>("VoicePlay", tag: "VoicePlay");
            // the camera looks down on the board (the XZ plane), 100 px a world unit
            b.Put<MainCameraScp>("Main Camera", tag: "MainCamera");
            b.Obj("Main Camera").transform.position = new Vector3(0, 10, 0);
            b.Obj("Main Camera").transform.rotation = Quaternion.Euler(90, 0, 0);

            // menu panel and its buttons
            b.Put<MenuSureButtonScp>("Canvas/MenuImage/MenuSureButton");
            b.Put<MenuRuleButtonScp>("Canvas/MenuImage/MenuRuleButton");
            b.Put<MenuStatButtonScp>("Canvas/MenuImage/MenuStatButton");
            b.Put<MenuStartOverButtonScp>("Canvas/MenuImage/MenuStartOverButton");
            b.Put<MenuReturnButtonScp>("Canvas/MenuImage/MenuReturnButton");
            // the AI's threads: 1, 2 or 4, wired to ThreadNumDropDownScp.Change
            ThreadNumDropDownScp threadNum = b.Put<ThreadNumDropDownScp>("Canvas/MenuImage/ThreadNumDropDown");
            b.Put<Dropdown>("Canvas/MenuImage/ThreadNumDropDown", d => { d.AddOptions(new List<string> { "1", "2", "4" }); d.onValueChanged.AddListener(threadNum.Change); });
            b.Put<TestSaveChessBoardButtonScp>("Canvas/MenuImage/TestSaveChessBoardButton");
            b.Put<TestLoadChessBoardButtonScp>("Canvas/MenuImage/TestLoadChessBoardButton");
            b.Put<MenuRuleSureButtonScp>("Canvas/MenuImage/MenuRuleImage/MenuRuleSureButton");
            b.Put<MenuStatSureButtonScp>("Canvas/MenuImage/MenuStatImage/MenuStatSureButton");
            b.Put<MenuStatCampScp>("Canvas/MenuImage/MenuStatImage/MenuStatCampRed");
            b.Put<MenuStatCampScp>("Canvas/MenuImage/MenuStatImage/MenuStatCampBlue");
            b.Put<MenuStatImageScp>("Canvas/MenuImage/MenuStatImage");
            // the mode's rules at the start of a game (MenuImageScp shows the one of the mode; their art is not here)
            b.Obj("Canvas/MenuImage/MenuRule2Image", active: false);
            b.Put<MenuRule2SureButtonScp>("Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            foreach (string mode in new[] { "JUNQI_JINGDIANFANQI", "JUNQI_ZHADANFANQI", "JUNQI_RANGZIFANQI", "JUNQI_BAIBIANFANQI" })
                b.Obj("Canvas/MenuImage/MenuRule2Image/" + mode, active: false);
            b.Put<MenuImageScp>("Canvas/MenuImage");
            b.Put<MenuButtonScp>("Canvas/MenuButton");

            // transform / handicap wheel
            b.Put<WheelImageScp>("Canvas/BianshenImage/WheelImage", s => s.piecePrefab = uiPiece.transform);
            b.Put<OneToOneImageScp>("Canvas/BianshenImage/OneToOneImage", s => s.piecePrefab = piece.transform);
            b.Put<BianshenSureButtonScp>("Canvas/BianshenImage/BianshenSureButton");
            b.Put<BianshenReturnButtonScp>("Canvas/BianshenImage/BianshenReturnButton");
            b.Put<BianshenImageScp>("Canvas/BianshenImage");

            b.Put<GameOverSureButtonScp>("Canvas/GameOverImage/GameOverSureButton");
            b.Put<GameOverReturnButtonScp>("Canvas/GameOverImage/GameOverReturnButton");
            b.Put<UndoButtonScp>("Canvas/UndoButton");
            b.Put<CanvasScp>("Canvas");
            b.Obj("CanvasRate");
            CanvasRate(b);

            b.Put<ChessBoardScp>("ChessBoard", s => { s.piecePrefab = piece.transform; s.arrowPrefab = arrow.transform; }, tag: "ChessBoard");
        }
    }
}
