/*
 * Sets up and drives a cube-clearing game scene. Awake reads the screen scale, platform, game,
 * mode and language from PlayerPrefs as enum names, then enables the matching canvas, the four- or
 * six-sided board and that mode's blueprint anchors, and hides the tool effects. Start sizes the
 * object to the screen and begins a periodic release of unused assets. Other scripts then call the
 * public methods to show the hint finger, hammer, add and gift effects; each effect is timed by a
 * coroutine that shares the tool transforms found in Awake. Static helpers convert positions
 * between the main camera, the screen and the active UI canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using home;
using Language;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CubeClear {
    public class CubeClearBGScp : MonoBehaviour
    {
        /// <summary>
        /// Reference picture size. Start divides the screen size by it; for example, a
        /// 1080-pixel-wide screen gives a width ratio of 1080 / 1242 ≈ 0.87.
        /// </summary>
        private const float bgWidthPicture = 1242;
        private const float bgHeightPicture = 2208;
    
        private float scaleWidthPicture2Screen;
        private float scaleHeightPicture2Screen;
        
        
        /// <summary>
        /// These five values are filled once in Awake from PlayerPrefs strings and are exposed
        /// read-only through the matching properties.
        /// </summary>
        private GameStarterScp.GAME __game;
        public GameStarterScp.GAME game { get {return __game;} }

        private GameStarterScp.GAMEMODE __gameMode;
        public GameStarterScp.GAMEMODE gameMode { get {return __gameMode;} }

        private LanguageBase.LanguageType __languageType;
        public LanguageBase.LanguageType languageType { get {return __languageType;} }

        private AppEntryScp.Platform __platform;
        public AppEntryScp.Platform platform { get { return __platform; } }

        private AppEntryScp.ScreenScale __screenScale;
        public AppEntryScp.ScreenScale screenScale { get { return __screenScale; } }
        // Cube Array
        private CubeClearBoardScp cubeClearBoardFourScp;
        private CubeClearBoardScp cubeClearBoardSixScp;
        /// <summary>
        /// The board that is actually in play. It stays null when the mode matches no case of the
        /// switch in Awake, so GetBoard and PlayGift rely on one of the four listed modes.
        /// </summary>
        private CubeClearBoardScp cubeClearBoard;
        
        // Score Falming Object
        private bool isScoreFlamesPlaying = false;
        
        // BluePrint
        private Dictionary<GameStarterScp.GAMEMODE, Dictionary<BluePrintScp.BluePrintLocation, Transform>> bluePrintModDict
            = new Dictionary<GameStarterScp.GAMEMODE, Dictionary<BluePrintScp.BluePrintLocation, Transform>>() {
            {GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, new Dictionary<BluePrintScp.BluePrintLocation, Transform>()},
            {GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, new Dictionary<BluePrintScp.BluePrintLocation, Transform>()},
            {GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, new Dictionary<BluePrintScp.BluePrintLocation, Transform>()},
        };
        
        // Tools
        private Transform finger;
        private Transform hammer;
        private Transform adder;
        private Transform gift;

        // Coroutine
        private IEnumerator fingerCoroutine = null;
        /// <summary>
        /// The running coroutine is kept so a new call can stop the previous one before starting
        /// its own.
        /// </summary>
        private IEnumerator hammerCoroutine = null;
        
        // Canvas
        private static Vector3 fingerScale;
        /// <summary>
        /// Static, so every instance shares it. UI2WorldPosition and Screen2UIPosition overwrite
        /// canvas on each call, and ScaleFingerCoroutine overwrites fingerScale each time it
        /// starts.
        /// </summary>
        private static Canvas canvas;

        void Awake()
        {
            
            // Enum.Parse throws if the stored string is not a member name, so the caller must have
            // saved these PlayerPrefs keys before this scene loads.
            __screenScale = (AppEntryScp.ScreenScale)
                Enum.Parse(typeof(AppEntryScp.ScreenScale), PlayerPrefs.GetString("screen_scale"));

            // GameObject.Find only returns active objects, so both canvases must be active in the
            // scene when Awake runs, or the Find that returns null here will throw.
            if (screenScale == AppEntryScp.ScreenScale.S_4_3)
            {
                GameObject.Find("Canvas").SetActive(false);
                GameObject.Find("Canvas2").SetActive(true);
            }
            else
            {
                GameObject.Find("Canvas").SetActive(true);
                GameObject.Find("Canvas2").SetActive(false);
            }
            
            
            __platform = (AppEntryScp.Platform)
                Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
            
            // Requests 60 frames per second. The finger and gift coroutines measure their progress
            // per frame through Time.deltaTime.
            Application.targetFrameRate = 60;
            
            __game = (GameStarterScp.GAME)
                Enum.Parse(typeof(GameStarterScp.GAME), PlayerPrefs.GetString("game"));
            __gameMode = (GameStarterScp.GAMEMODE)
                Enum.Parse(typeof(GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));
            __languageType = (LanguageBase.LanguageType)
                Enum.Parse(typeof(LanguageBase.LanguageType), PlayerPrefs.GetString("language_type"));
            
            // transform.Find looks up children by name. Both boards are fetched here, and the
            // switch below activates only one of them.
            cubeClearBoardFourScp = transform.Find("BoardFour").GetComponent<CubeClearBoardScp>();
            cubeClearBoardSixScp = transform.Find("BoardSix").GetComponent<CubeClearBoardScp>();
            
            // Each mode maps to three blueprint anchor transforms. The four-sided modes reuse the
            // same children, and the six-sided mode uses its own set.
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN][BluePrintScp.BluePrintLocation.LEFT] 
                = transform.Find("BluePrintModLeftFour");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN][BluePrintScp.BluePrintLocation.MIDDLE] 
                = transform.Find("BluePrintModMiddleFour");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN][BluePrintScp.BluePrintLocation.RIGHT] 
                = transform.Find("BluePrintModRightFour");
            // This assigns the same inner dictionary object, so BAOSHI and BAIBIAN share one map;
            // a change to one is seen by the other.
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI] = bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN];
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN][BluePrintScp.BluePrintLocation.LEFT] 
                = transform.Find("BluePrintModLeftSix");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN][BluePrintScp.BluePrintLocation.MIDDLE] 
                = transform.Find("BluePrintModMiddleSix");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN][BluePrintScp.BluePrintLocation.RIGHT] 
                = transform.Find("BluePrintModRightSix");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI][BluePrintScp.BluePrintLocation.LEFT] 
                = transform.Find("BluePrintModLeftFour");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI][BluePrintScp.BluePrintLocation.MIDDLE] 
                = transform.Find("BluePrintModMiddleFour");
            bluePrintModDict[GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI][BluePrintScp.BluePrintLocation.RIGHT] 
                = transform.Find("BluePrintModRightFour");

            // All tool effects start hidden. The Play methods and the finger methods show them on
            // demand.
            finger = transform.Find("Finger");
            finger.gameObject.SetActive(false);
            hammer = transform.Find("Hammer");
            hammer.gameObject.SetActive(false);
            adder = transform.Find("Add");
            adder.gameObject.SetActive(false);
            gift = transform.Find("Gift");
            // The gift plane gets its language-specific material while it is still a template.
            // PlayGift clones this object later.
            LanguageBase.SetLanguage_Mesh_Material(gift.Find("GiftPlane"), null);
            gift.gameObject.SetActive(false);
            
            isScoreFlamesPlaying = false;
            
            switch (gameMode)
            {
                case GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN:
                case GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI:
                case GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI:
                    cubeClearBoardFourScp.gameObject.SetActive(true);
                    cubeClearBoardSixScp.gameObject.SetActive(false);
                    cubeClearBoard = cubeClearBoardFourScp;
                    break;
                case GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN:
                    cubeClearBoardFourScp.gameObject.SetActive(false);
                    cubeClearBoardSixScp.gameObject.SetActive(true);
                    cubeClearBoard = cubeClearBoardSixScp;
                    break;
                default:
                    cubeClearBoardFourScp.gameObject.SetActive(false);
                    cubeClearBoardSixScp.gameObject.SetActive(false);
                    break;
            }
            
        }
    
        // Start is called before the first frame update
        void Start()
        {
            // Scales in X and Z from the screen's pixel size and leaves Y at 1. For example, a
            // 1080x1920 screen gives (1.08, 1, 1.92).
            transform.localScale 
                = new Vector3(UnityEngine.Screen.width / 100.0f / 10, 1, (UnityEngine.Screen.height / 100.0f) / 10);
            
            scaleWidthPicture2Screen = Screen.width / bgWidthPicture;
            scaleHeightPicture2Screen = Screen.height / bgHeightPicture;

            // Runs for as long as this component's coroutines stay alive.
            StartCoroutine(MemoryRelease());
        }

        public CubeClearBoardScp GetBoard()
        {
            return cubeClearBoard;
        }

        // 获取ForCfg(getBluePrintModPosition) / 保存在Scp中的getBluePrintPosition,不一样
        public Vector3 GetBluePrintPosition(BluePrintScp.BluePrintLocation location)
        {
            // Looks up by the mode read in Awake. A mode that has no entry in bluePrintModDict
            // throws KeyNotFoundException.
            return bluePrintModDict[gameMode][location].position;
        }

        public void StopFinger()
        {
            // Guards the first call, when no finger coroutine has started yet.
            if (fingerCoroutine != null)
            {
                StopCoroutine(fingerCoroutine);
            }
            finger.gameObject.SetActive(false);
        }
        
        public void ScaleFinger(Vector3 pos)
        {
            finger.gameObject.SetActive(true);

            // Only x and z come from the caller, so the finger keeps its own height above the
            // board.
            pos.y = finger.transform.position.y;
            // Only one finger animation runs at a time, so scaling replaces any move and the other
            // way round.
            if (fingerCoroutine != null)
            {
                StopCoroutine(fingerCoroutine);
            }
            fingerCoroutine = ScaleFingerCoroutine(pos);
            StartCoroutine(fingerCoroutine);
        }
        
        public void MoveFinger(Vector3 posFrom, Vector3 posTo)
        {
            finger.gameObject.SetActive(true);

            posFrom.y = finger.transform.position.y;
            posTo.y = finger.transform.position.y;
            if (fingerCoroutine != null)
            {
                StopCoroutine(fingerCoroutine);
            }
            fingerCoroutine = MoveFingerCoroutine(posFrom, posTo);
            StartCoroutine(fingerCoroutine);
        }
        
        private IEnumerator ScaleFingerCoroutine(Vector3 pos)
        {
            fingerScale = finger.transform.localScale;
            finger.transform.position = pos;
            float theta = 0;
            float seconds = 0.3f;
            
            while (true)
            {
                // The ratio runs between 1 and 1.2. theta grows by (π/2)·deltaTime/0.3 each frame,
                // which is about 0.087 at 60 fps, so it reaches π/2 after 0.3 s. The pulse
                // therefore peaks at 0.3 s, returns to 1 at 0.6 s and repeats until stopped.
                float ratio = Mathf.Abs(Mathf.Sin(theta)) * 0.2f + 1;
                finger.transform.localScale = fingerScale * ratio;
                
                float delta = Mathf.PI / 2 / (seconds / Time.deltaTime);
                theta += delta;
                // Waits roughly one frame's duration before the next step.
                yield return new WaitForSeconds(Time.deltaTime);
            }
        }
        
        private IEnumerator MoveFingerCoroutine(Vector3 posFrom, Vector3 posTo)
        {
            finger.transform.position = posFrom;
            var velocity = Vector3.zero;
            while (true)
            {
                // SmoothDamp eases toward posTo with a smooth time of 0.3 s. Once within 0.1
                // units, the finger jumps back to posFrom and its velocity is zeroed, so the slide
                // replays from rest until StopFinger or another finger call.
                finger.transform.position =
                    Vector3.SmoothDamp(finger.transform.position, posTo, ref velocity, 0.3f);
                if (Vector3.Distance(finger.transform.position, posTo) < 0.1f)
                {
                    finger.transform.position = posFrom;
                    velocity = Vector3.zero;
                }
                yield return new WaitForSeconds(Time.deltaTime);
            }
        }
        
        /// <summary>
        /// These three methods only read or set the flag; no flame visuals are driven in this
        /// class.
        /// </summary>
        public bool IsScoreFlamesPlaying()
        {
            return isScoreFlamesPlaying;
        }

        public void PlayScoreFlames()
        {
            isScoreFlamesPlaying = true;
        }

        public void StopScoreFlames()
        {
            isScoreFlamesPlaying = false;
        }

        public void PlayHammer(Vector3 pos)
        {
            // The hammer keeps its own height and takes only x and z from the target.
            pos.y = hammer.transform.position.y;
            hammer.transform.position = pos;
            hammer.gameObject.SetActive(true);
            var hammerAnimator = hammer.GetComponent<Animator>();
            // Animator.Play starts the HammerHit state on each call.
            hammerAnimator.Play("HammerHit");
            // The hide timer restarts, so the hammer stays visible one second after the latest
            // hit, not after the first one.
            if (hammerCoroutine != null)
            {
                StopCoroutine(hammerCoroutine);
            }
            hammerCoroutine = StopHammerAfterWhile();
            StartCoroutine(hammerCoroutine);
        }

        private IEnumerator StopHammerAfterWhile()
        {
            yield return new WaitForSeconds(1.0f);
            hammer.gameObject.SetActive(false);
        }

        public void PlayAdd(Vector3 pos)
        {
            pos.y = adder.transform.position.y;
            adder.transform.position = pos;
            adder.gameObject.SetActive(true);
            // The animator is on the AddPlane child, not on the adder root.
            var addAnimator = adder.Find("AddPlane").GetComponent<Animator>();
            addAnimator.Play("AddCircle");
            // This timer is not stored, so each call starts its own one-second hide.
            StartCoroutine(StopAddAfterWhile());
        }

        private IEnumerator StopAddAfterWhile()
        {
            yield return new WaitForSeconds(1.0f);
            adder.gameObject.SetActive(false);
        }

        public void PlayGift()
        {
            // 复制出来专门飞动
            GameObject giftCp = Instantiate(gift.gameObject, gift.transform.position, gift.rotation, transform);
            // The clone starts over the active board's centre, at the template gift's height.
            giftCp.transform.position = new Vector3(cubeClearBoard.transform.position.x,
                gift.transform.position.y,
                cubeClearBoard.transform.position.z);
            giftCp.gameObject.SetActive(true);
            StartCoroutine(StopPlayGiftAfterWhile(giftCp.transform));
        }

        private IEnumerator StopPlayGiftAfterWhile(Transform giftCp)
        {
            // The target is the gift button's UI position converted to world space, with the
            // clone's starting height kept.
            Transform giftButtonTrans = GameObject.Find("ToolsGiftButton").transform;
            var scaleFrom = giftCp.transform.localScale;
            var posFrom = giftCp.transform.position;
            var posTo = UI2WorldPosition(giftButtonTrans.position);
            posTo = new Vector3(posTo.x, posFrom.y, posTo.z);
            
            float theta1 = 0;
            float theta2 = 0;
            float seconds1 = 1.5f;
            float seconds2 = 0.5f;
            // theta1 reaches π/2 after about 1.5 s, so the flight lasts about 1.5 s and eases out
            // with sin. theta2 moves three times faster, so the scale peaks at 2x at 0.5 s, is
            // back to 1x at 1.0 s and shrinks toward 0 by 1.5 s (sin(3π/2) = −1).
            while (theta1 < Mathf.PI / 2)
            {
                giftCp.transform.position = Vector3.Lerp(posFrom, posTo, Mathf.Sin(theta1));
                float ratio = 1 + Mathf.Sin(theta2);
                giftCp.transform.localScale = scaleFrom * ratio;

                float delta1 = Mathf.PI / 2 / (seconds1 / Time.deltaTime);
                float delta2 = Mathf.PI / 2 / (seconds2 / Time.deltaTime);
                theta1 += delta1;
                theta2 += delta2;
                yield return new WaitForSeconds(Time.deltaTime);
            }

            // After the flight, the clone is destroyed and the gift button's count goes up by one.
            DestroyImmediate(giftCp.gameObject);
            ToolsButtonScp toolsGift = GameObject.Find("ToolsGiftButton").GetComponent<ToolsButtonScp>();
            toolsGift.AddNumber(1);
        }
        
        public static Vector2 GetPositionInScreen(Vector3 position) {
            // Drops the depth component and keeps the pixel x and y from the main camera.
            Vector3 tmp = Camera.main.WorldToScreenPoint(position);
            return new Vector2(tmp.x, tmp.y);
        }

        public static Vector2 GetMousePositionInScreen() {
            return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        /// <summary>
        /// ScreenToWorldPoint uses z as the distance from the camera, which is 0 here.
        /// </summary>
        public static Vector3 GetPositionInWorld(Vector2 screenPosition) {
            Vector3 tmp = new Vector3(screenPosition.x, screenPosition.y, 0);
            return Camera.main.ScreenToWorldPoint(tmp);
        }

        // 新性质(和UI适配相关)
        public static Vector3 UI2WorldPosition(Vector3 position) {
            // Re-reads the screen scale on each call, since a static method has no instance
            // fields. The canvas picked matches the one Awake activated.
            AppEntryScp.ScreenScale screenScale = (AppEntryScp.ScreenScale)
                Enum.Parse(typeof(AppEntryScp.ScreenScale), PlayerPrefs.GetString("screen_scale"));
            var canvasName = screenScale == AppEntryScp.ScreenScale.S_4_3 ? "Canvas2" : "Canvas";
            canvas = GameObject.Find(canvasName).GetComponent<Canvas>();
            // The UI position goes to screen pixels through the canvas's camera, then back to
            // world space through the main camera at z = 0. The canvas therefore needs a
            // worldCamera.
            Vector3 tmp = canvas.worldCamera.WorldToScreenPoint(position);
            tmp.z = 0;
            return Camera.main.ScreenToWorldPoint(tmp);
        }
        
        public static Vector3 Screen2UIPosition(Vector2 position) {
            AppEntryScp.ScreenScale screenScale = (AppEntryScp.ScreenScale)
                Enum.Parse(typeof(AppEntryScp.ScreenScale), PlayerPrefs.GetString("screen_scale"));
            var canvasName = screenScale == AppEntryScp.ScreenScale.S_4_3 ? "Canvas2" : "Canvas";
            canvas = GameObject.Find(canvasName).GetComponent<Canvas>();
            Vector3 tmp = new Vector3(position.x, position.y, 0);
            // The reverse direction: screen pixels to the canvas camera's world space, at z = 0.
            return canvas.worldCamera.ScreenToWorldPoint(tmp);
        }

        // 每隔3s进行内存释放
        IEnumerator MemoryRelease()
        {
            // The first release comes after 3 s and then repeats every 3 s. The UnloadUnusedAssets
            // operation is started but never awaited.
            yield return new WaitForSeconds(3.0f);
            while (true)
            {
                UnityEngine.Resources.UnloadUnusedAssets();
                yield return new WaitForSeconds(3.0f);
            }
        }
    }
}
