/*
 * Arrow button that calls AddYear on the MonthScp of its parent, found in Start; Disable and
 * Enable switch the Button's interactable flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class MonthArrowRightScp : MonoBehaviour
    {
        private MonthScp monthScp;
        // Start is called before the first frame update
        void Start()
        {
            // Click depends on this lookup having run.
            monthScp = transform.parent.GetComponent<MonthScp>();
        }

        public void Click()
        {
            monthScp.AddYear();
        }

        public void Disable()
        {
            Button button = GetComponent<Button>();
            button.interactable = false;
        }

        public void Enable()
        {
            Button button = GetComponent<Button>();
            button.interactable = true;
        }
    }
}
