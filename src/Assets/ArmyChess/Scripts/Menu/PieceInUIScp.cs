/*
 * A piece drawn as UI images. InitParam stores the camp, role, status, outline flag and scale.
 * Start then finds the Camp, Role and Outline children, loads their textures from PieceScp's path
 * tables, and applies the outline and scale. InitParam must therefore run before Start, as
 * WheelImageScp does right after Instantiate.
 */
using UnityEngine;

namespace ArmyChess
{
    public class PieceInUIScp : MonoBehaviour 
    {
        private PieceScp.STATUS status;
        private PieceScp.CAMP camp;
        private PieceScp.ROLE role;

        private bool outLineActive = false;
        private float scale = 1.0f;

        private Transform campTrans;
        private Transform roleTrans;
        private Transform outlineTrans;

        // Start is called before the first frame update
        void Start()
        {
            campTrans = transform.Find("Camp");
            roleTrans = transform.Find("Role");
            outlineTrans = transform.Find("Outline");

            string texCampPath = PieceScp.colorResourcePath[camp];
            campTrans.GetComponent<UnityEngine.UI.RawImage>().texture
                = (Texture)UnityEngine.Resources.Load(texCampPath);
            // The role texture is looked up by a key built from both camp and role, so the same
            // role can use a different image per camp.
            string texRolePath = PieceScp.roleResourcePath[PieceScp.GetKey(camp, role)];
            roleTrans.GetComponent<UnityEngine.UI.RawImage>().texture
                = (Texture)UnityEngine.Resources.Load(texRolePath);
            SetOutline();

            // Multiplies the prefab's scale once. For example, a prefab scale of 1 and a scale of
            // 0.8 gives 0.8.
            transform.localScale *= scale;
        }

        public void InitParam(PieceScp.CAMP _camp, PieceScp.ROLE _role, PieceScp.STATUS _status, bool _outLineActive=false, float _scale=1.0f)
        {
            status = _status;
            camp = _camp;
            role = _role;
            outLineActive = _outLineActive;
            scale = _scale;
        }

        public PieceScp.CAMP GetCamp()
        {
            return camp;
        }

        public PieceScp.ROLE GetRole()
        {
            return role;
        }

        private void SetOutline()
        {
            outlineTrans.gameObject.SetActive(outLineActive);
        }

        /// <summary>
        /// AddOutline and DeOutline use the Outline child found in Start, so they only work after
        /// Start has run.
        /// </summary>
        public void AddOutline()
        {
            outLineActive = true;
            SetOutline();
        }

        public void DeOutline()
        {
            outLineActive = false;
            SetOutline();
        }
    }
}
