/*
 * Keeps a stack of draft edits tagged PENCILE or ERASER and undoes the newest one when its button
 * is pressed. Other code pushes records through RecordTools. Click pops the top record, finds the
 * piece at its row and column through SudokuBoardScp, and calls WriteDraft for each stored number.
 * Clicks are blocked for 0.2 seconds while the pressed texture shows, and Clear empties the
 * history. ToolsRecorder is the record type that holds the action, the cell and the numbers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using home;

namespace Sudoku
{
    /// <summary>
    /// 撤销工具
    /// </summary>
    public class Tools_UndoScp : MonoBehaviour
    {
        private static Dictionary<bool, string> texPathDict = new Dictionary<bool, string>()
        {
            { true,"Sudoku/Tools/007" },
            { false,"Sudoku/Tools/07" },
        };
        /// <summary>
        /// Last in, first out, so the newest record is undone first. The stack is created in Start,
        /// so calling RecordTools before Start throws.
        /// </summary>
        private Stack<ToolsRecorder> recorder;

        private bool isOnClick;

        private SudokuBoardScp sudokuBoardScp;

        // Start is called before the first frame update
        void Start()
        {
            isOnClick = false;
            SetTexture();

            recorder = new Stack<ToolsRecorder>();

            sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
        }

        /// <summary>
        /// With params, callers pass the affected numbers directly; for example, RecordTools(type,
        /// 2, 5, 3, 7) stores the numbers 3 and 7 for row 2, column 5.
        /// </summary>
        public void RecordTools(ToolsRecorder.RecordType type, int row, int col, params int[] nums)
        {
            recorder.Push(new ToolsRecorder( type, row, col, nums ));
        }

        /// <summary>
        /// 按钮按下方法
        /// </summary>
        public void Click()
        {
            if(!IsOnClick())
            {

                isOnClick = !isOnClick;
                SetTexture();


                // With an empty history, the button still shows the pressed texture and starts the
                // reset timer, but no piece changes.
                if(recorder.Count > 0)
                {
                    ToolsRecorder record = recorder.Pop();
                    ToolsRecorder.RecordType type = record.type;
                    int row = record.row;
                    int col = record.col;
                    int[] nums = record.nums;
                    SudokuNumPrefScp sudokuNumPrefScp = sudokuBoardScp.GetPiece(row, col);
                    switch (type)
                    {
                        case ToolsRecorder.RecordType.PENCILE:
                            foreach (var item in nums)
                            {
                                // WriteDraft is called once for each stored number, in the order
                                // the numbers were recorded.
                                sudokuNumPrefScp.WriteDraft(item);
                            }
                            break;
                        case ToolsRecorder.RecordType.ERASER:
                            foreach (var item in nums)
                            {
                                sudokuNumPrefScp.WriteDraft(item);
                            }
                            break;
                    }
                }



                StartCoroutine(ClickCoroutine());
            }
        }

        IEnumerator ClickCoroutine()
        {
            yield return new WaitForSeconds(0.2f);
            isOnClick = false;
            SetTexture();
        }

        public void Clear()
        {
            recorder.Clear();
        }

        public bool IsOnClick()
        {
            return isOnClick;
        }

        private void SetTexture()
        {
            string texPath = texPathDict[isOnClick];
            RawImage rawImage = GetComponent<RawImage>();
            rawImage.texture = Resources.Load<Texture>(texPath);
        }



    }

    public class ToolsRecorder
    {
        public enum RecordType
        {
            PENCILE,
            ERASER
        }
        public RecordType type;
        public int row;
        public int col;
        public int[] nums;
        /// <summary>
        /// Copies the numbers into a new array, so later changes to the caller's array do not alter
        /// the record.
        /// </summary>
        public ToolsRecorder(RecordType _type, int _row, int _col, params int[] _nums)
        {
            type = _type;
            row = _row;
            col = _col;
            List<int> list = new List<int>();
            foreach (var item in _nums)
            {
                list.Add(item);
            }
            nums = list.ToArray();
        }
    }
}
