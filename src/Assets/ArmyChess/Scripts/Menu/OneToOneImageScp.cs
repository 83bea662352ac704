/*
 * Shows two pieces side by side over this UI rect. Both are built from the prefab on the UI layer
 * with FRONT status: the "from" piece sits left of center and the "to" piece right of it.
 * InitOneToOne creates them and GetPiece reads the "to" piece back as a VirtualPiece.
 * ClearOneToOne destroys both and must follow an InitOneToOne.
 */
using UnityEngine;
using AIScp;

namespace ArmyChess
{
    public class OneToOneImageScp : MonoBehaviour 
    {
        public Transform piecePrefab;

        // Start is called before the first frame update
        void Start()
        {

        }

        public void InitOneToOne(AIScp.VirtualPiece _pieceFrom, AIScp.VirtualPiece _pieceTo)
        {
            Vector3 centerPos = transform.position;
            Vector3[] wc = new Vector3[4];
            transform.GetComponent<RectTransform>().GetWorldCorners(wc);
            // World corners come back in the order bottom-left, top-left, top-right, bottom-right,
            // so this is the length of the bottom edge. The pieces sit a quarter of that length on
            // either side of center, at a fixed y of 1.
            float height = Vector3.Distance(wc[0], wc[3]);
            float width = Vector3.Distance(wc[0], wc[1]);
            Vector3 fromPos = new Vector3(centerPos.x - 0.25f * height, 1.0f, centerPos.z);
            Vector3 toPos = new Vector3(centerPos.x + 0.25f * height, 1.0f, centerPos.z);

            Transform boardTrans = GameObject.Find("ChessBoard").GetComponent<Transform>();
            Transform trans = Instantiate(piecePrefab, fromPos, piecePrefab.rotation);
            pieceFromScp = trans.GetComponent<PieceScp>();
            pieceFromScp.SetLayer(LayerMask.NameToLayer("UI"));
            pieceFromScp.InitParam(boardTrans, _pieceFrom.camp, _pieceFrom.role, PieceScp.STATUS.FRONT, _pieceFrom.rowCol, 0.8f, false);

            // 攻到
            Transform trans2 = Instantiate(piecePrefab, toPos, piecePrefab.rotation);
            pieceToScp = trans2.GetComponent<PieceScp>();
            pieceToScp.SetLayer(LayerMask.NameToLayer("UI"));
            pieceToScp.InitParam(boardTrans, _pieceTo.camp, _pieceTo.role, PieceScp.STATUS.FRONT, _pieceTo.rowCol, 0.8f, false);
        }

        public void ClearOneToOne()
        {
            // Destroys both pieces at once and clears the references. A second call without a new
            // InitOneToOne throws on the null references.
            DestroyImmediate(pieceFromScp.gameObject);
            DestroyImmediate(pieceToScp.gameObject);
            pieceFromScp = null;
            pieceToScp = null;
        }

        public AIScp.VirtualPiece GetPiece()
        {
            // Rebuilt from the "to" piece's current PieceScp state rather than from the
            // VirtualPiece passed in.
            return new AIScp.VirtualPiece(pieceToScp.GetCamp(), pieceToScp.GetRole(), pieceToScp.GetStatus(), pieceToScp.GetRowCol());
        }

        private PieceScp pieceFromScp;
        private PieceScp pieceToScp;
    }
}
