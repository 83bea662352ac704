/*
 * Puts the chess board into menu mode while this menu is enabled, and shows a per-mode rule
 * picture on request.
 */
using UnityEngine;
using home;

namespace ArmyChess
{
    // 菜单：打开时棋盘暂停；开局显示本模式的规则
    public class MenuImageScp : MonoBehaviour
    {
        void OnEnable()
        {
            // Only tagged objects with exactly this name are told, and each one must carry a
            // ChessBoardScp.
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("ChessBoard")) {
                if (obj.name == "ChessBoard") {
                    obj.GetComponent<ChessBoardScp>().SetMenuActive(true);
                }
            }
        }

        void OnDisable()
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("ChessBoard")) {
                if (obj.name == "ChessBoard") {
                    obj.GetComponent<ChessBoardScp>().SetMenuActive(false);
                }
            }
        }

        public void ShowMenuRule2Image(GameStarterScp.GAMEMODE gameMode)
        {
            Transform menuRule2Image = transform.Find("MenuRule2Image");
            // The child is found by the enum member's name, so every mode needs a child with
            // exactly that name.
            menuRule2Image.Find(gameMode.ToString()).gameObject.SetActive(true);
            menuRule2Image.gameObject.SetActive(true);
        }
    }
}
