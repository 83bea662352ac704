/*
 * Represents one level button in the drop list. Show stores the page, part and three flags, labels
 * the button with the level from SudokuLevelScp.GetLevel, and shows the hook when completed and
 * the outline when chosen. Clicking a part that is not completed clears every choice in the list,
 * marks this one and enables the sure button. DeClick removes the mark.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuLevelDropScp : MonoBehaviour
    {
        private SudokuLevelDropListScp dropListScp;
        private Text label;
        private Transform outline;
        private Transform hook;

        public int page { get; private set; } = 0;

        public int part { get; private set; } = 0;

        public bool isCompleted { get; private set; } = false;

        public bool isChoosed { get; private set; } = false;

        public bool isEnabled { get; private set; } = false;

        // Start is called before the first frame update
        void Start()
        {
            dropListScp = transform.parent.GetComponent<SudokuLevelDropListScp>();
            label = transform.Find("Label").GetComponent<Text>();
            outline = transform.Find("Outline");
            hook = transform.Find("Hook");
        }

        // 被点击
        public void Click()
        {
            if (!isCompleted)
            {
                // Clearing first keeps at most one entry chosen at a time.
                dropListScp.ClearAllChoose();
                isChoosed = true;
                outline.gameObject.SetActive(isChoosed);
                GameObject.Find("SudokuLevel").GetComponent<SudokuLevelScp>().SetSureButton(isChoosed);
            }
        }

        // 取消点击
        public void DeClick()
        {
            if (isChoosed)
            {
                isChoosed = false;
                outline.gameObject.SetActive(isChoosed);
            }
        }

        public void Show(int _page, int _part, bool _isCompleted, bool _isChoosed, bool _isEnabled)
        {
            page = _page;
            part = _part;
            isCompleted = _isCompleted;
            isChoosed = _isChoosed;
            isEnabled = _isEnabled;

            int level = SudokuLevelScp.GetLevel(_page, _part);

            label.text = string.Format("{0}", level);
            hook.gameObject.SetActive(isCompleted);
            outline.gameObject.SetActive(isChoosed);
            // A chosen entry stays clickable even when its status disables it.
            GetComponent<Button>().interactable = isChoosed | isEnabled;
        }
    }
}
