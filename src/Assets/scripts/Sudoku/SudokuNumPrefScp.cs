/*
 * Presents one Sudoku cell: its number image, background, outline and a 3x3 grid of pencil-mark
 * images for 1..9. Init must run before anything else, because it looks up the child images, sets
 * the number and records the number image's transform. The cell state is the current number n and
 * the set of drafted marks. Each colour comes from a per-status table, so one STATUS value styles
 * each layer. Write changes the number and colours at once, while the Play methods run timed
 * animations. Their busy flags make Write a no-op until the coroutine clears them, or until
 * OnDisable resets them when the cell is deactivated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Sudoku
{
    public class SudokuNumPrefScp : MonoBehaviour
    {
        /// <summary>
        /// Design-time width and height; Start scales the pencil-mark grid by the ratio of the real
        /// rect to these.
        /// </summary>
        public float originWidth, originHeigh;
        public enum STATUS
        {
            RIGHT, WRONG, UNKOWN, CHOOSED, HIGHLIGHT, LOWLIGHT
        }
        /// <summary>
        /// Texture resource paths for digits 0..9; SetNum only accepts keys in this range.
        /// </summary>
        private static Dictionary<int, String> numTexPathDict = new Dictionary<int, string>()
        {
            {0, "Sudoku/Nums/shuzi00" },
            {1, "Sudoku/Nums/shuzi01" },
            {2, "Sudoku/Nums/shuzi02" },
            {3, "Sudoku/Nums/shuzi03" },
            {4, "Sudoku/Nums/shuzi04" },
            {5, "Sudoku/Nums/shuzi05" },
            {6, "Sudoku/Nums/shuzi06" },
            {7, "Sudoku/Nums/shuzi07" },
            {8, "Sudoku/Nums/shuzi08" },
            {9, "Sudoku/Nums/shuzi09" },
        };
        /// <summary>
        /// Number colours per status. UNKOWN has alpha 0, so a number drawn with it is invisible.
        /// </summary>
        private static Dictionary<STATUS, Color> colorNumDict = new Dictionary<STATUS, Color>()
        {
            { STATUS.RIGHT, new Color(138f/255, 81/255f, 66f/255, 1) },
            { STATUS.WRONG, new Color(1, 0, 138f/255, 1) },
            { STATUS.UNKOWN, new Color(1, 1, 1, 0) },
            { STATUS.CHOOSED, new Color(1, 127f/255, 93f/255f, 1) },
            { STATUS.HIGHLIGHT, new Color(138f/255, 81/255f, 66f/255, 1) },
            { STATUS.LOWLIGHT, new Color(138f/255, 81/255f, 66f/255, 0.5f) },
        };
        /// <summary>
        /// Pencil-mark colours: every status except CHOOSED maps to the same grey.
        /// </summary>
        private static Dictionary<STATUS, Color> colorDraftDict = new Dictionary<STATUS, Color>()
        {
            { STATUS.RIGHT, new Color(100f/255, 100/255f, 100f/255f, 1) },
            { STATUS.WRONG, new Color(100f/255, 100/255f, 100f/255f, 1) },
            { STATUS.UNKOWN, new Color(100f/255, 100/255f, 100f/255f, 1) },
            { STATUS.CHOOSED, new Color(1, 127f/255, 93f/255f, 1) },
            { STATUS.HIGHLIGHT, new Color(100f/255, 100/255f, 100f/255f, 1) },
            { STATUS.LOWLIGHT, new Color(100f/255, 100/255f, 100f/255f, 1) },
        };
        private static Dictionary<STATUS, Color> colorBGDict = new Dictionary<STATUS, Color>()
        {
            { STATUS.RIGHT, new Color(1, 1, 1, 0) },
            { STATUS.WRONG, new Color(1, 1, 1, 0) },
            { STATUS.UNKOWN, new Color(1, 1, 1, 0) },
            { STATUS.CHOOSED, new Color(200f/255, 200/255f, 200f/255f, 1) },
            { STATUS.HIGHLIGHT, new Color(220f/255, 220/255f, 220f/255f, 1) },
            { STATUS.LOWLIGHT, new Color(1, 1, 1, 0) },
        };
        /// <summary>
        /// Only CHOOSED gives an opaque outline; every other status hides it.
        /// </summary>
        private static Dictionary<STATUS, Color> colorOutlineDict = new Dictionary<STATUS, Color>()
        {
            { STATUS.RIGHT, new Color(1, 1, 1, 0) },
            { STATUS.WRONG, new Color(1, 1, 1, 0) },
            { STATUS.UNKOWN, new Color(1, 1, 1, 0) },
            { STATUS.CHOOSED, new Color(1, 1, 1, 1) },
            { STATUS.HIGHLIGHT, new Color(1, 1, 1, 0) },
            { STATUS.LOWLIGHT, new Color(1, 1, 1, 0) },
        };

        private RawImage bgImg;
        private RawImage outlineImg;
        private RawImage numImg;
        private Dictionary<int, RawImage> numDraftDict;

        private Vector3 numPositionInit;
        private Quaternion numRotationInit;
        private Vector3 numScaleInit;

        /// <summary>
        /// Digits currently pencilled into this cell; each one matches a visible image in
        /// numDraftDict.
        /// </summary>
        private HashSet<int> nDraft;

        private bool isWritingRight = false;
        private bool isWritingFalse = false;
        private bool isFulling = false;
        /// <summary>
        /// -1 until Init calls SetNum; 0 or less means an empty cell.
        /// </summary>
        private int n = -1;

        void Start()
        {
            RectTransform rt = GetComponent<RectTransform>();
            // For example, a design width of 100 and an actual width of 150 give ratio 1.5, so a
            // left padding of 10 becomes 15. The int casts drop fractions.
            float ratioWidth = rt.rect.width / originWidth, ratioHeigh = rt.rect.height / originHeigh;

            RectTransform rtNumDraft = transform.Find("NumDraft").GetComponent<RectTransform>();
            GridLayoutGroup glFather = rtNumDraft.GetComponent<GridLayoutGroup>();
            glFather.padding.left = (int)(glFather.padding.left * ratioWidth);
            glFather.padding.right = (int)(glFather.padding.right * ratioWidth);
            glFather.padding.top = (int)(glFather.padding.top * ratioHeigh);
            glFather.padding.bottom = (int)(glFather.padding.bottom * ratioHeigh);
            glFather.cellSize = new Vector2(glFather.cellSize.x * ratioWidth, glFather.cellSize.y * ratioHeigh);
            glFather.spacing = new Vector2(glFather.spacing.x * ratioWidth, glFather.spacing.y * ratioHeigh);
        }
        /// <summary>
        /// Unity stops a deactivated object's coroutines, so the flags they would clear are reset
        /// here. The number transform is also restored to the values Init captured, so this relies
        /// on Init having run.
        /// </summary>
        void OnDisable()
        {
            numImg.transform.position = numPositionInit;
            numImg.transform.rotation = numRotationInit;
            numImg.transform.localScale = numScaleInit;
            if (IsWriting())
            {
                // An interrupted wrong-answer shake would have hidden the number afterwards, so it
                // is hidden here instead.
                if (isWritingFalse)
                    SetColorNum(STATUS.UNKOWN);
                isWritingRight = false;
                isWritingFalse = false;
                isFulling = false;
            }
        }
        public void Init(int _n)
        {
            bgImg = transform.Find("BG").GetComponent<RawImage>();
            outlineImg = transform.Find("Outline").GetComponent<RawImage>();
            numImg = transform.Find("Num").GetComponent<RawImage>();
            SetNum(_n);
            // A given digit above 0 shows in the RIGHT colour. An empty cell (0) gets UNKOWN
            // colours, which are transparent.
            SetColorNum(_n > 0 ? STATUS.RIGHT : STATUS.UNKOWN);
            SetColorBG(_n > 0 ? STATUS.RIGHT : STATUS.UNKOWN);
            SetColorOutline(STATUS.UNKOWN);

            Animator animatorNum = numImg.GetComponent<Animator>();
            animatorNum.SetTrigger("Circle");

            Transform numDraft = transform.Find("NumDraft");
            numDraftDict = new Dictionary<int, RawImage>();
            // All nine pencil marks start fully transparent, with their RGB kept, and the draft
            // set starts empty.
            for (int i = 1; i <= 9; i++)
            {
                RawImage numDr = numDraft.Find(string.Format("Num{0}", i)).GetComponent<RawImage>();
                numDraftDict[i] = numDr;
                numDr.color = new Color(numDr.color.r, numDr.color.g, numDr.color.b, 0);
            }
            nDraft = new HashSet<int>();

            // Captured after SetNum and the animation trigger, so OnDisable can undo whatever an
            // animation left on the number image.
            numPositionInit = numImg.transform.position;
            numRotationInit = numImg.transform.rotation;
            numScaleInit = numImg.transform.localScale;
        }
        public bool IsWriting()
        {
            return isWritingRight || isWritingFalse || isFulling;
        }
        /// <summary>
        /// Ignored while any animation is running. Write only changes the number and colours; the
        /// caller starts the matching Play animation separately.
        /// </summary>
        public void Write(int _n, bool isRight)
        {
            if (IsWriting())
                return;

            int n0 = n;
            if (isRight)
            {
                // A correct entry removes all pencil marks in the cell.
                EraseDraft();

                SetNum(_n);
                SetColorNum(STATUS.HIGHLIGHT);
                SetColorBG(STATUS.CHOOSED);
                SetColorOutline(STATUS.CHOOSED);
            }
            else
            {
                // SetNum sets n to _n first, so SetColorNum sees a non-empty cell and applies
                // WRONG instead of transparency. Restoring n afterwards keeps GetNum returning the
                // old value while the wrong digit stays on screen. For example, with n 0 and a
                // wrong 5, the cell shows a 5 but GetNum still returns 0.
                SetNum(_n);
                SetColorNum(STATUS.WRONG);
                SetColorBG(STATUS.CHOOSED);
                SetColorOutline(STATUS.CHOOSED);
                n = n0;
            }
        }

        /// <summary>
        /// Each Play method sets its busy flag before starting the coroutine, and the coroutine
        /// clears the flag when it finishes, so IsWriting blocks Write for the whole animation.
        /// </summary>
        public void PlayWriteRight()
        {
            isWritingRight = true;
            StartCoroutine(WriteRightCoroutine());
        }
        public void PlayWriteWrong()
        {
            isWritingFalse = true;
            StartCoroutine(WriteWrongCoroutine());
        }
        public void PlayFull()
        {
            isFulling = true;
            StartCoroutine(FullCoroutine());
        }

        /// <summary>
        /// Toggles a pencil mark: an absent digit becomes visible and is added to the set, while a
        /// present one is erased.
        /// </summary>
        public void WriteDraft(int _n)
        {
            if (!nDraft.Contains(_n))
            {
                RawImage _numDraft = numDraftDict[_n];
                _numDraft.color = new Color(_numDraft.color.r, _numDraft.color.g, _numDraft.color.b, 1);
                nDraft.Add(_n);
            }
            else
            {
                EraseDraft(_n);
            }
        }
        public void ClearDraft(int _n)
        {
            if (nDraft.Contains(_n))
                EraseDraft(_n);
        }
        public void EraseDraft()
        {
            // The set is cleared only after the loop, because removing entries from a HashSet
            // while iterating it throws.
            foreach (int _n in nDraft)
            {
                RawImage _numDraft = numDraftDict[_n];
                _numDraft.color = new Color(_numDraft.color.r, _numDraft.color.g, _numDraft.color.b, 0);
            }
            nDraft.Clear();
        }
        public void EraseDraft(int _n)
        {
            if (nDraft.Contains(_n))
            {
                RawImage _numDraft = numDraftDict[_n];
                _numDraft.color = new Color(_numDraft.color.r, _numDraft.color.g, _numDraft.color.b, 0);
                nDraft.Remove(_n);
            }
        }

        private IEnumerator WriteRightCoroutine()
        {
            Animator animatorNum = numImg.GetComponent<Animator>();
            animatorNum.SetTrigger("Circle");

            yield return new WaitForSeconds(2.00f);

            isWritingRight = false;
        }
        private IEnumerator WriteWrongCoroutine()
        {
            Animator animatorNum = numImg.GetComponent<Animator>();
            animatorNum.SetTrigger("Shake");

            // After 1 s the wrong digit is made transparent, so only the shake is seen.
            yield return new WaitForSeconds(1.00f);

            SetColorNum(STATUS.UNKOWN);
            isWritingFalse = false;
        }
        private IEnumerator FullCoroutine()
        {
            Animator animatorNum = numImg.GetComponent<Animator>();
            animatorNum.SetTrigger("Circle_Scale");

            yield return new WaitForSeconds(2.00f);

            isFulling = false;
        }
        public int GetNum()
        {
            return n;
        }
        /// <summary>
        /// Returns a copy of the marks, in HashSet order, which is not guaranteed to be sorted.
        /// </summary>
        public int[] GetNumDraft()
        {
            List<int> numDraft = new List<int>();
            foreach (int _n in nDraft)
            {
                numDraft.Add(_n);
            }
            return numDraft.ToArray();
        }
        public void Reset()
        {
            // RIGHT is requested for the number, but SetColorNum still hides it when the cell is
            // empty.
            SetColorNum(STATUS.RIGHT);
            SetColorBG(n > 0 ? STATUS.RIGHT : STATUS.UNKOWN);
            SetColorOutline(STATUS.UNKOWN);

            // Returns each existing pencil mark to the shared grey; marks not in the set stay
            // hidden.
            foreach (int _nDraft in nDraft)
            {
                SetColorDraft(STATUS.UNKOWN, _nDraft);
            }
        }
        public void Choose()
        {
            SetColorNum(STATUS.CHOOSED);
            SetColorBG(STATUS.CHOOSED);
            SetColorOutline(STATUS.CHOOSED);
        }
        public void Choose(int _nDraft)
        {
            Choose();
            SetColorDraft(STATUS.CHOOSED, _nDraft);
        }
        public void Highlight()
        {
            SetColorBG(STATUS.HIGHLIGHT);
        }
        private void SetNum(int _n)
        {
            string numTexPath = numTexPathDict[_n];
            numImg.texture = Resources.Load<Texture>(numTexPath);
            n = _n;
        }
        private void SetColorNum(STATUS _status)
        {
            // An empty cell always gets the transparent colour, whatever status is asked for.
            if (n <= 0)
                numImg.color = colorNumDict[STATUS.UNKOWN];
            else
                numImg.color = colorNumDict[_status];
        }
        private void SetColorDraft(STATUS _status, int _n)
        {
            // Only recolours marks already in the set, so it never reveals a hidden mark.
            if (nDraft.Contains(_n))
            {
                RawImage numDr = numDraftDict[_n];
                numDr.color = colorDraftDict[_status];
            }

        }
        private void SetColorOutline(STATUS _status)
        {
            outlineImg.color = colorOutlineDict[_status];
        }
        private void SetColorBG(STATUS _status)
        {
            bgImg.color = colorBGDict[_status];
        }
    }
}
