/*
 * Drives the game-over panel, which slides between its scene position and the SudokuGameOverShow
 * position. GameOver fills the title, star image, date, time cost and error count from SudokuBGScp
 * and SudokuBoardScp, and picks the buttons by whether the game was completed. It then calls Show,
 * and Update moves the panel while moveStatus is nonzero. Hide slides it back and stops the star
 * animation and fireworks. The button scripts read isCompleted after GameOver to choose their
 * action.
 */
using UnityEngine;
using UnityEngine.UI;
using ToolsScp;

namespace Sudoku
{
	public class SudokuGameOverScp : MonoBehaviour
	{
		// Use this for initialization
		void Start()
		{
			// The starting position is kept as the hidden spot that Hide slides back to.
			positionHide = transform.position;
			positionShow = GameObject.Find("SudokuGameOverShow").transform.position;
			moveDistance = Vector3.Distance(positionShow, positionHide);
			// The speed makes a full slide take 0.3 s; for example, a distance of 900 units gives
			// 3000 units per second.
			moveSpeed = moveDistance / 0.3f;

			// 图标
			starAnim = transform.Find("Star").GetComponent<Animator>();

            fireworks = transform.Find("Star").Find("Fireworks").GetComponent<ParticleSystem>();
            fireworks.Stop();

            // 文字显示
            title = transform.Find("Board").Find("Title").GetComponent<Text>();
            infoGame = transform.Find("Board").Find("InfoBar").Find("Game").GetComponent<Text>();
            infoDate = transform.Find("Board").Find("InfoBar").Find("Date").GetComponent<Text>();
            infoCost = transform.Find("Board").Find("InfoBar").Find("Cost").GetComponent<Text>();
            infoError = transform.Find("Board").Find("InfoBar").Find("Error").GetComponent<Text>();
            infoGameInfo = transform.Find("Board").Find("InfoBar").Find("GameInfo").GetComponent<Text>();
            infoDateInfo = transform.Find("Board").Find("InfoBar").Find("DateInfo").GetComponent<Text>();
            infoCostInfo = transform.Find("Board").Find("InfoBar").Find("CostInfo").GetComponent<Text>();
            infoErrorInfo = transform.Find("Board").Find("InfoBar").Find("ErrorInfo").GetComponent<Text>();

            // 按钮
            sureButton = transform.Find("ButtonBar").Find("SureButton").GetComponent<Button>();
            returnButton = transform.Find("ButtonBar").Find("ReturnButton").GetComponent<Button>();
            reliveButton = transform.Find("ButtonBar").Find("ReliveButton").GetComponent<Button>();
            sureButtonText = transform.Find("ButtonBar").Find("SureButton").Find("Text").GetComponent<Text>();
            returnButtonText = transform.Find("ButtonBar").Find("ReturnButton").Find("Text").GetComponent<Text>();
            reliveButtonText = transform.Find("ButtonBar").Find("ReliveButton").Find("Text").GetComponent<Text>();
        }

        // Update is called once per frame
        void Update()
		{
			// moveStatus is 1 while sliding toward the shown position, -1 toward the hidden one,
			// and 0 at rest.
			if(moveStatus != 0)
			{
				Vector3 positionTo = moveStatus > 0 ? positionShow : positionHide;
				// Within 1% of the full distance the panel snaps to its target and clears
				// moveStatus; with 900 units it snaps once it is closer than 9.
				if(Vector3.Distance(transform.position, positionTo) < moveDistance / 100)
				{
					transform.position = positionTo;
					moveStatus = 0;
				}
				else
				{
					// The step scales with frame time, so the slide lasts the same time at any
					// frame rate; MoveTowards never passes the target.
					float deltaDistance = moveSpeed * Time.deltaTime;
					transform.position = Vector3.MoveTowards(transform.position, positionTo, deltaDistance);
				}
			}
		}

		public bool IsShow()
		{
			return isShow;

		}

		/// <summary>
		/// Only GameOver opens the panel; a call while it is already shown does nothing, so the
		/// slide is not restarted.
		/// </summary>
		private void Show()
		{
			if(!IsShow())
			{
				moveStatus = 1;
				isShow = true;
			}
		}

		public void Hide()
		{
			if(IsShow())
			{
				moveStatus = -1;
				isShow = false;

				starAnim.SetTrigger("Stop");
                fireworks.Stop();
            }
        }

        /// <summary>
        /// Uses the Text, Button, Animator and ParticleSystem fields cached in Start. isCompleted
        /// is stored first, so the title, the buttons and the fireworks branch on it, and the
        /// button scripts can read it later.
        /// </summary>
        public void GameOver(bool _isCompleted)
        {
            isCompleted = _isCompleted;
            starAnim.SetTrigger("Shining");
            
            SudokuBGScp sudokuBGScp = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>();
            SudokuBoardScp sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();

            // 标题
            string titleImageKey = string.Empty;
            // A completed game hides the relive button, plays fireworks and uses the FINISH key; a
            // failed one shows relive and uses FAIL. The same key sets both the star image and the
            // title text.
            if (isCompleted)
            {
                titleImageKey = "FINISH";
                reliveButton.gameObject.SetActive(false);
                title.color = new Color32(255, 138, 0, 255);
                fireworks.Play();
            }
            else
            {
                titleImageKey = "FAIL";
                reliveButton.gameObject.SetActive(true);
                Language.LanguageBase.SetLanguage_Text(reliveButtonText.transform);
                title.color = new Color32(95, 95, 95, 255);
            }
            Language.LanguageBase.SetLanguage_Image(starAnim.transform, titleImageKey);
            Language.LanguageBase.SetLanguage_Text(title.transform, titleImageKey);

            // 游戏
            Language.LanguageBase.SetLanguage_Text(infoGame.transform);
            Language.LanguageBase.SetLanguage_Text(infoGameInfo.transform);

            // 日期
            if (sudokuBGScp.gameMode == home.GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN)
            {
                Language.LanguageBase.SetLanguage_Text(infoDate.transform, "DAY");
                Language.LanguageBase.SetLanguage_Text(infoDateInfo.transform, "DAY", sudokuBGScp.dt.ToString("yyyy"), sudokuBGScp.dt.ToString("MM"), sudokuBGScp.dt.ToString("dd"));
            }
            else
            {
                // Outside SUDOKU_MEIRITIAOZHAN the date is turned into page, part and level, and
                // only the z component is shown with the PAGE key.
                Vector3Int date = SudokuLevelScp.GetPageAndPartAndLevel(sudokuBGScp.dt);
                Language.LanguageBase.SetLanguage_Text(infoDate.transform, "PAGE");
                Language.LanguageBase.SetLanguage_Text(infoDateInfo.transform, "PAGE", date.z);
            }

            // 花费时间
            Triple<int, int, int> cost = sudokuBoardScp.GetTimeCost();
            Language.LanguageBase.SetLanguage_Text(infoCost.transform);
            // The three values of the cost triple are passed as format arguments, with no key.
            Language.LanguageBase.SetLanguage_Text(infoCostInfo.transform, null, cost.T1, cost.T2, cost.T3);

            // 错误次数
            Tuple<int, int> error = sudokuBoardScp.GetError();
            Language.LanguageBase.SetLanguage_Text(infoError.transform);
            Language.LanguageBase.SetLanguage_Text(infoErrorInfo.transform, null, error.T1);

            // 按钮
            Language.LanguageBase.SetLanguage_Text(sureButtonText.transform);
            Language.LanguageBase.SetLanguage_Text(returnButtonText.transform);
            // The sure button, which deletes the record and reloads the board, is offered only
            // after a failed game; return is always shown.
            sureButton.gameObject.SetActive(!isCompleted);
            returnButton.gameObject.SetActive(true);

            Show();
        }


        /// <summary>
        /// isShow changes at once in Show and Hide, before the slide ends, so IsShow reports the
        /// target state rather than where the panel is.
        /// </summary>
        private bool isShow = false;
		private int moveStatus = 0;

        /// <summary>
        /// Set only in GameOver; the return button reads it to choose between going home and
        /// loading the next day.
        /// </summary>
        public bool isCompleted { get; private set; }

        private Vector3 positionHide;
        private Vector3 positionShow;
        private float moveSpeed;
        private float moveDistance;

        private Animator starAnim;
        private ParticleSystem fireworks;

        private Text title;
        private Text infoGame;// 游戏信息，固定不变
        private Text infoDate;// 游戏日期，固定不变
        private Text infoCost;// 花费时间，固定不变
        private Text infoError;// 错误次数，固定不变
        private Text infoGameInfo;// 游戏模式名称
        private Text infoDateInfo;// 游戏模式日期
        private Text infoCostInfo;// 花费时间
        private Text infoErrorInfo;// 错误统计
        private Button sureButton;
        private Button returnButton;
        private Button reliveButton;
        private Text sureButtonText;
        private Text returnButtonText;
        private Text reliveButtonText;
    }
}
