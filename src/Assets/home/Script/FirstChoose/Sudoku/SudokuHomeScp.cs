/*
 * Controls the Sudoku home panel, which slides between its scene position and the SudokuHomeShow
 * position. Awake caches the calendar, level and setting sub-menus plus the background and board
 * scripts, so other scripts can call Show, Hide or the getters from their own Start. Show turns
 * board clicks off; Hide resumes a paused board and turns clicks back on. While none of the three
 * sub-menus is showing, a left click outside the panel's screen rectangle hides it. Update also
 * advances the slide while moveStatus is nonzero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuHomeScp : MonoBehaviour
    {
        void Awake()
        {
            // The scene position at Awake is the hidden spot.
            positionHide = transform.position;
            positionShow = GameObject.Find("SudokuHomeShow").transform.position;

            // 两个子菜单，日历和关卡
            sudokuCalendarScp = GameObject.Find("SudokuCalendar").GetComponent<SudokuCalendarScp>();
            sudokuLevelScp = GameObject.Find("SudokuLevel").GetComponent<SudokuLevelScp>();
            sudokuSettingScp = GameObject.Find("SudokuSetting").GetComponent<SudokuSettingScp>();

            sudokuBGScp = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>();
            sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
        }

        // Start is called before the first frame update
        void Start()
        {
            string imageKey = Language.LanguageBase.GetLanguage() == Language.LanguageBase.LanguageType.CH ? "CH" : "OTHER";
            Language.LanguageBase.SetLanguage_RawImage(transform.Find("Title"), imageKey);

            moveDistance = Vector3.Distance(positionShow, positionHide);
            // The speed makes a full slide take 0.3 s.
            moveSpeed = moveDistance / 0.3f;
        }

        // Update is called once per frame
        void Update()
        {
            // 点击其他区域主页消失
            if (IsShow() && !sudokuCalendarScp.IsShow() && !sudokuLevelScp.IsShow() && !sudokuSettingScp.IsShow() && Input.GetMouseButtonDown(0))
            {
                // Runs only on the frame of a left press while home is open and no sub-menu is
                // showing.
                RectTransform childRectTransform = GetComponent<RectTransform>();

                Vector2 positionCentralInScreen = sudokuBGScp.GetPositionInScreen(transform.position);
                float width = childRectTransform.rect.width;
                float height = childRectTransform.rect.height;
                // The rectangle is centred on the transform's screen position; for example, centre
                // (500,800) with size 400x600 gives corners (300,500) and (700,1100).
                Vector2 blPositionInScreen = new Vector2(positionCentralInScreen.x - width / 2, positionCentralInScreen.y - height / 2);
                Vector2 trPositionInScreen = new Vector2(positionCentralInScreen.x + width / 2, positionCentralInScreen.y + height / 2);
                Vector2 mousePositionInScreen = sudokuBGScp.GetMousePositionInScreen();

                // 判断此次点击是否属于子菜单
                if (mousePositionInScreen.x >= blPositionInScreen.x && mousePositionInScreen.y >= blPositionInScreen.y && mousePositionInScreen.x <= trPositionInScreen.x && mousePositionInScreen.y <= trPositionInScreen.y)
                {

                }
                else
                {
                    // A press outside those corners hides home, which also turns board clicks back
                    // on.
                    Hide();
                }
            }

            // 显示或者隐藏
            if (moveStatus != 0)
            {
                Vector3 positionTo = moveStatus > 0 ? positionShow : positionHide;
                // Snaps within 1% of the distance and stops, as in the game-over panel.
                if (Vector3.Distance(transform.position, positionTo) < moveDistance / 100)
                {
                    transform.position = positionTo;
                    moveStatus = 0;
                }
                else
                {
                    float deltaDistance = moveSpeed * Time.deltaTime;
                    transform.position = Vector3.MoveTowards(transform.position, positionTo, deltaDistance);
                }
            }
        }

        public SudokuCalendarScp GetCalendar()
        {
            return sudokuCalendarScp;
        }

        public SudokuLevelScp GetLevel()
        {
            return sudokuLevelScp;
        }

        public bool IsShow()
        {
            return isShow;

        }

        public void Show()
        {
            if (!isShow)
            {
                // Board clicks are turned off as soon as the slide starts.
                moveStatus = 1;

                // 暂停游戏，不允许点击
                sudokuBoardScp.ClickOff();

                isShow = true;
            }
        }

        public void Hide()
        {
            if (isShow)
            {
                moveStatus = -1;

                // 开始游戏，允许点击
                if(sudokuBoardScp.IsPause())
				{
                    // PauseEvent runs only when the board reports IsPause, and before clicks are
                    // turned back on.
                    sudokuBoardScp.PauseEvent();
                }
                sudokuBoardScp.ClickOn();

                isShow = false;
            }
        }

        private System.Collections.IEnumerator MoveCoroutine(Vector3 positionTo)
        {
            float timeCost = 0.5f;

            Vector3 positionFrom = transform.position;

            // theta grows by π·dt/0.5 each step, so sin(theta) reaches 1 after about 0.25 s of
            // steps; the last line then sets the exact target.
            float theta = 0;
            while (theta <= Mathf.PI / 2)
            {
                float ratio = Mathf.Sin(theta);
                transform.position = Vector3.Lerp(positionFrom, positionTo, ratio);
                float delta = Mathf.PI / (timeCost / Time.deltaTime);
                theta += delta;

                yield return new WaitForSeconds(Time.deltaTime);
            }

            transform.position = positionTo;
        }

        /// <summary>
        /// Changes at the start of a slide, so outside-click hiding uses the target state.
        /// </summary>
        private bool isShow = false;
        private int moveStatus = 0;

        private Vector3 positionHide;
        private Vector3 positionShow;

        private SudokuCalendarScp sudokuCalendarScp;
        private SudokuLevelScp sudokuLevelScp;
        private SudokuSettingScp sudokuSettingScp;
        private SudokuBGScp sudokuBGScp;
        private SudokuBoardScp sudokuBoardScp;

        private float moveSpeed;
        private float moveDistance;
    }
}
