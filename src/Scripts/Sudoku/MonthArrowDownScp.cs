using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class MonthArrowDownScp : MonoBehaviour
    {

        private MonthScp monthScp;

        // Start is called before the first frame update
        void Start()
        {
            // MonthScp must be on the parent object.
            monthScp = transform.parent.GetComponent<MonthScp>();
        }

        public void Click()
        {
            monthScp.SwitchMonthDropList();
        }
    }
}
