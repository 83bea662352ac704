/*
 * A selection wheel for picking a role. InitWheel lays out one UI piece per role on an ellipse.
 * StartWheel starts a coroutine that moves an outline from piece to piece every 0.1 seconds, and
 * StopWheel lets it run three to five more steps before stopping. The chosen role then goes to the
 * BianshenImage panel and status becomes WAITOVER, after which GetPiece returns that role as a
 * FRONT VirtualPiece. ClearWheel destroys the pieces, and the wheel needs a new InitWheel before
 * it is used again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class WheelImageScp : MonoBehaviour
    {        
        public enum STATUS { IDLE, RUNNING, SLOWDOWN, WAITOVER };

        public Transform piecePrefab;        

        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }

        /// <summary>
        /// The first wait lets at least a frame pass, so pieces created in InitWheel have run Start
        /// and found their Outline child before DeOutline touches them. The needle starts at 0 with
        /// no outline shown, so the first step lights index 1.
        /// </summary>
        private IEnumerator ChooseRole()
        {
            yield return new WaitForSeconds(0.1f);

            int cnt = Random.Range(30, 50);
            // Loops until StopWheel sets SLOWDOWN. The needle wraps from the last piece back to 0.
            while (status == STATUS.RUNNING)
            {
                pieceList[needle].DeOutline();
                needle++;
                if (needle >= pieceList.Count)
                {
                    needle = 0;
                }
                pieceList[needle].AddOutline();
                voicePlayScp.PlayAudio_Touch2();
                float seconds = 0.1f;
                yield return new WaitForSeconds(seconds);
            }

            // Random.Range with int bounds excludes the upper bound, so this gives 3, 4 or 5 extra
            // steps.
            for (int i = 0, n = Random.Range(3, 6); i < n; i++)
            {
                pieceList[needle].DeOutline();
                needle++;
                if (needle >= pieceList.Count)
                {
                    needle = 0;
                }
                pieceList[needle].AddOutline();
                voicePlayScp.PlayAudio_Touch2();
                float seconds = 0.1f;
                yield return new WaitForSeconds(seconds);
            }

            BianshenImageScp bianshenImageScp = GameObject.Find("BianshenImage").GetComponent<BianshenImageScp>();
            bianshenImageScp.SetInfo(pieceList[needle].GetRole());
            status = STATUS.WAITOVER;
        }

        /// <summary>
        /// The x radius is 0.4 of the shorter rect side, and the z radius is 0.7 of that. Piece i
        /// sits at an angle of -360*i/cnt degrees, converted to radians. With 4 roles, piece 1 is
        /// at -90 degrees, which is the center plus (0, 1, -radiusZ). A single role sits exactly at
        /// the center without the y offset of 1. roleList must not be empty for the wheel to run.
        /// </summary>
        public void InitWheel(PieceScp.CAMP camp, List<PieceScp.ROLE> roleList)
        {
            Vector3 centerPos = transform.position;
            Vector3[] wc = new Vector3[4];
            transform.GetComponent<RectTransform>().GetWorldCorners(wc);
            float height = Vector3.Distance(wc[0], wc[3]);
            float width = Vector3.Distance(wc[0], wc[1]);            
            float dist = 0.4f * Mathf.Min(height, width);
            float radiusX = dist;
            float radiusZ = dist * 0.7f;

            int cnt = roleList.Count;
            pieceList = new List<PieceInUIScp>();
            Transform boardTrans = GameObject.Find("ChessBoard").GetComponent<Transform>();
            for (int i = 0; i < cnt; i++)
            {
                PieceScp.ROLE role = roleList[i];

                float angle;
                Vector3 pos;                
                if (cnt == 1)
                {
                    pos = centerPos;
                }
                else if (cnt == 2)
                {
                    angle = (0 - 360f * i / cnt);
                    angle = angle / 360f * 2.0f * Mathf.PI;
                    pos = centerPos + new Vector3(radiusX * Mathf.Cos(angle), 1, radiusZ * Mathf.Sin(angle));
                }
                else
                {
                    angle = (0 - 360f * i / cnt);
                    angle = angle / 360f * 2.0f * Mathf.PI;
                    pos = centerPos + new Vector3(radiusX * Mathf.Cos(angle), 1, radiusZ * Mathf.Sin(angle));
                }

                // Pieces are parented to this wheel, and InitParam runs before their Start, which
                // sets their textures.
                Transform trans = Instantiate<Transform>(piecePrefab, pos, transform.rotation, transform);
                trans.GetComponent<PieceInUIScp>().InitParam(camp, role, PieceScp.STATUS.FRONT, false, 1.0f);
                pieceList.Add(trans.GetComponent<PieceInUIScp>());
            }

            needle = 0;
        }

        public void StartWheel()
        {
            status = STATUS.RUNNING;
            StartCoroutine(ChooseRole());
        }

        public void StopWheel()
        {
            status = STATUS.SLOWDOWN;
        }

        /// <summary>
        /// Sets pieceList to null and needle to -1, so GetPiece and StartWheel need a new InitWheel
        /// afterwards.
        /// </summary>
        public void ClearWheel()
        {
            foreach(PieceInUIScp pieceScp in pieceList)
            {
                DestroyImmediate(pieceScp.gameObject);
            }
            pieceList = null;
            needle = -1;
        }

        /// <summary>
        /// Reads the piece under the needle. Its row and column are fixed at (0, 0).
        /// </summary>
        public AIScp.VirtualPiece GetPiece()
        {
            PieceInUIScp pieceScp = pieceList[needle];
            PieceScp.CAMP camp = pieceScp.GetCamp();
            PieceScp.ROLE role = pieceScp.GetRole();
            return new AIScp.VirtualPiece(camp, role, PieceScp.STATUS.FRONT, new Vector2(0, 0));
        }

        /// <summary>
        /// Written by StartWheel, StopWheel and the coroutine. WAITOVER is set only after the
        /// chosen role has been passed to BianshenImage.
        /// </summary>
        public STATUS status = STATUS.IDLE;

        private VoicePlayScp voicePlayScp;
        private List<PieceInUIScp> pieceList;        
        private int needle;
    }
}
