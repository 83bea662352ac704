/*
 * Defines a board piece: its camp, role and flip status, the textures and render settings of its
 * child meshes, its placement on the board, and a static capture rule that works on AIScp virtual
 * pieces. It also defines an outline component that pulses in size. Start expects InitParam (and
 * SetLayer, if used) to have run already, since it reads the board script, camp, role, scale and
 * layer those calls store. After Rolling, FixedUpdate turns the piece and marks it FRONT once it
 * is near upright.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Pulses the outline's scale while zoom is on and returns it to the scale recorded in Start when
/// zoom is off.
/// </summary>
public class PieceOutlineScp : MonoBehaviour
{
    /// <summary>
    /// Turning zoom off resets theta, so the next pulse starts again from sin(0), which is the base
    /// scale.
    /// </summary>
    public void SetZoom(bool _zoom)
    {
        zoom = _zoom;
        if (zoom)
        {
        }
        else
        {
            theta = 0;
        }
    }

    private Vector3 scaleInit;

    void Start()
    {
        // The base scale is captured once, and each fixed step scales relative to it, so growth
        // never compounds.
        scaleInit = this.transform.localScale;
    }

    float theta = 0;
    bool zoom = false;
    void FixedUpdate()
    {
        if (zoom)
        {
            // r ranges from 1 to 1.2 and peaks when theta is near 1.57. Because |sin| repeats
            // every pi, one pulse lasts about 31.4 fixed steps at 0.1 per step.
            float r = 1 + 0.2f * Mathf.Abs(Mathf.Sin(theta));
            this.transform.localScale = scaleInit * r;
            theta += 0.1f;
        }
        else
        {
            this.transform.localScale = scaleInit;
        }
    }
}

public class PieceScp : MonoBehaviour
{
    /// <summary>
    /// colorResourcePath has entries for NONE, RED and BLUE; BOTH has no texture entry in either
    /// lookup table.
    /// </summary>
    public enum CAMP
    {
        NONE,
        BOTH,
        RED,
        BLUE
    };

    /// <summary>
    /// Compare subtracts these values, so their order is the ranking: SILING is 4 and GONGBING is
    /// 12, and the lower value is stronger.
    /// </summary>
    public enum ROLE
    {
        UNKNOWN,
        JUNQI,
        DILEI,
        ZHADAN,
        SILING,
        JUNZHANG,
        SIZHANG,
        LVZHANG,
        TUANZHANG,
        YINZHANG,
        LIANZHANG,
        PAIZHANG,
        GONGBING,
    };

    /// <summary>
    /// ROLLING lasts until FixedUpdate finds the piece within 5 degrees of upright, then it becomes
    /// FRONT.
    /// </summary>
    public enum STATUS
    {
        BACK,
        ROLLING,
        FRONT,
        DEAD
    };

    /// <summary>
    /// Piece size in board-picture pixels. Start converts it to screen size through the board
    /// script.
    /// </summary>
    public const float pieceWidthPicture = 187.2f;
    public const float pieceHeightPicture = 93.6f;

    private STATUS status;
    private CAMP camp;
    private ROLE role;
    private Transform outLine;
    private Transform campTrans;
    private Transform roleTrans;
    private Transform chessBoard;
    private ChessBoardScp chessBoardScp;
    private Vector2 rowCol;

    /// <summary>
    /// Resource paths passed to Resources.Load in Start.
    /// </summary>
    public static string outlinePath = "ArmyChess/ChessBoard/xuanzekuang";
    public static Dictionary<CAMP, string> colorResourcePath = new Dictionary<CAMP, string>
        {
            {CAMP.NONE, "ArmyChess/ChessBoard/qizihui2"},
            {CAMP.RED, "ArmyChess/ChessBoard/qizihong"},
            {CAMP.BLUE, "ArmyChess/ChessBoard/qizilan"}
        };
    /// <summary>
    /// Keys come from GetKey(camp, role), for example "RED_SILING". Only RED and BLUE have entries,
    /// one for every role except UNKNOWN.
    /// </summary>
    public static Dictionary<string, string> roleResourcePath = new Dictionary<string, string>
        {
            {GetKey(CAMP.RED,ROLE.JUNQI), "ArmyChess/ChessBoard/junqi01"},
            {GetKey(CAMP.RED,ROLE.SILING), "ArmyChess/ChessBoard/siling01"},
            {GetKey(CAMP.RED,ROLE.JUNZHANG), "ArmyChess/ChessBoard/junzhang01"},
            {GetKey(CAMP.RED,ROLE.SIZHANG), "ArmyChess/ChessBoard/shizhang01"},
            {GetKey(CAMP.RED,ROLE.LVZHANG), "ArmyChess/ChessBoard/lvzhang01"},
            {GetKey(CAMP.RED,ROLE.TUANZHANG), "ArmyChess/ChessBoard/tuanzhang01"},
            {GetKey(CAMP.RED,ROLE.YINZHANG), "ArmyChess/ChessBoard/yingzhang01"},
            {GetKey(CAMP.RED,ROLE.LIANZHANG), "ArmyChess/ChessBoard/lianzhang01"},
            {GetKey(CAMP.RED,ROLE.PAIZHANG), "ArmyChess/ChessBoard/paizhang01"},
            {GetKey(CAMP.RED,ROLE.GONGBING), "ArmyChess/ChessBoard/gongbing01"},
            {GetKey(CAMP.RED,ROLE.DILEI), "ArmyChess/ChessBoard/dilei01"},
            {GetKey(CAMP.RED,ROLE.ZHADAN), "ArmyChess/ChessBoard/zhadan01"},
            {GetKey(CAMP.BLUE,ROLE.JUNQI), "ArmyChess/ChessBoard/junqi"},
            {GetKey(CAMP.BLUE,ROLE.SILING), "ArmyChess/ChessBoard/siling"},
            {GetKey(CAMP.BLUE,ROLE.JUNZHANG), "ArmyChess/ChessBoard/junzhang"},
            {GetKey(CAMP.BLUE,ROLE.SIZHANG), "ArmyChess/ChessBoard/shizhang"},
            {GetKey(CAMP.BLUE,ROLE.LVZHANG), "ArmyChess/ChessBoard/lvzhang"},
            {GetKey(CAMP.BLUE,ROLE.TUANZHANG), "ArmyChess/ChessBoard/tuanzhang"},
            {GetKey(CAMP.BLUE,ROLE.YINZHANG), "ArmyChess/ChessBoard/yingzhang"},
            {GetKey(CAMP.BLUE,ROLE.LIANZHANG), "ArmyChess/ChessBoard/lianzhang"},
            {GetKey(CAMP.BLUE,ROLE.PAIZHANG), "ArmyChess/ChessBoard/paizhang"},
            {GetKey(CAMP.BLUE,ROLE.GONGBING), "ArmyChess/ChessBoard/gongbing"},
            {GetKey(CAMP.BLUE,ROLE.DILEI), "ArmyChess/ChessBoard/dilei"},
            {GetKey(CAMP.BLUE,ROLE.ZHADAN), "ArmyChess/ChessBoard/zhadan"}
        };

    /// <summary>
    /// -1 means unset, and Start then uses the Default layer. A value takes effect only if SetLayer
    /// is called before Start runs.
    /// </summary>
    private int layer = -1;
    /// <summary>
    /// Multiplier applied after the picture-to-screen size. Only the second InitParam overload sets
    /// it.
    /// </summary>
    private float scale = 1.0f;

    /// <summary>
    /// Stores placement data only. Textures, layer and size are applied later in Start, and
    /// _outLineIni decides whether the outline starts visible.
    /// </summary>
    public void InitParam(Transform _chessBoard, CAMP _camp, ROLE _role, STATUS _status, Vector2 _rowCol, bool _outLineIni = false)
    {
        chessBoard = _chessBoard;
        chessBoardScp = chessBoard.GetComponent<ChessBoardScp>();
        status = _status;
        camp = _camp;
        role = _role;
        rowCol = _rowCol;
        outLineIni = _outLineIni;
    }

    public void InitParam(Transform _chessBoard, CAMP _camp, ROLE _role, STATUS _status, Vector2 _rowCol, float _scale, bool _outLineIni = false)
    {
        InitParam(_chessBoard, _camp, _role, _status, _rowCol, _outLineIni);
        scale = _scale;
    }

    bool outLineIni = false;
    void Start()
    {
        int layer_ = this.layer < 0 ? LayerMask.NameToLayer("Default") : this.layer;
        this.gameObject.layer = layer_;
        // Children are matched by the exact names Camp, Role and Outline, and each matched child
        // gets the same layer as the piece.
        foreach (Transform child in this.transform)
        {
            if (child.name == "Camp")
            {
                campTrans = child;
                campTrans.gameObject.layer = layer_;
            }
            if (child.name == "Role")
            {
                roleTrans = child;
                roleTrans.gameObject.layer = layer_;
            }
            if (child.name == "Outline")
            {
                outLine = child;
                outLine.gameObject.layer = layer_;
            }
        }
        MeshRenderer meshRenderer = this.GetComponent<MeshRenderer>();
        // The body always uses the neutral NONE texture. The camp colour goes on the Camp child,
        // and the role graphic is chosen by both camp and role.
        string colorPath = colorResourcePath[CAMP.NONE];
        meshRenderer.material.mainTexture = (Texture)Resources.Load(colorPath);

        MeshRenderer campMeshRenderer = campTrans.GetComponent<MeshRenderer>();
        string campPath = colorResourcePath[camp];
        campMeshRenderer.material.mainTexture = (Texture)Resources.Load(campPath);

        MeshRenderer roleMeshRenderer = roleTrans.GetComponent<MeshRenderer>();
        roleMeshRenderer.material.mainTexture = (Texture)Resources.Load(roleResourcePath[GetKey(camp, role)]);
        MeshRenderer outLineMeshRenderer = outLine.GetComponent<MeshRenderer>();
        outLineMeshRenderer.material.mainTexture = (Texture)Resources.Load(outlinePath);

        // Switches the role material to cutout rendering: opaque blend factors, depth writes,
        // alpha test on, and queue 2450 (Unity's AlphaTest queue). Transparent pixels of the role
        // image are then discarded instead of blended.
        roleMeshRenderer.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
        roleMeshRenderer.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
        roleMeshRenderer.material.SetInt("_ZWrite", 1);
        roleMeshRenderer.material.EnableKeyword("_ALPHATEST_ON");
        roleMeshRenderer.material.DisableKeyword("_ALPHABLEND_ON");
        roleMeshRenderer.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        roleMeshRenderer.material.renderQueue = 2450;

        // Same cutout setup for the outline material.
        outLineMeshRenderer.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
        outLineMeshRenderer.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
        outLineMeshRenderer.material.SetInt("_ZWrite", 1);
        outLineMeshRenderer.material.EnableKeyword("_ALPHATEST_ON");
        outLineMeshRenderer.material.DisableKeyword("_ALPHABLEND_ON");
        outLineMeshRenderer.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        outLineMeshRenderer.material.renderQueue = 2450;

        outLine.gameObject.SetActive(outLineIni);

        float theWidthScreen = chessBoardScp.WidthPicture2Screen(pieceWidthPicture);
        float theHeightScreen = chessBoardScp.HeightPicture2Screen(pieceHeightPicture);
        // Screen sizes are divided by 100, the same 100 pixels per world unit implied by the
        // camera script's orthographic size. Depth reuses the height.
        this.transform.localScale = new Vector3(theWidthScreen / 100, theHeightScreen / 100, theHeightScreen / 100);
        // Applied after the base size, so scale 0.5 turns a 2.0 by 1.0 piece into 1.0 by 0.5.
        this.transform.localScale = this.transform.localScale * scale;
    }

    void Update()
    {

    }

    void FixedUpdate()
    {
        if (status.Equals(STATUS.ROLLING))
        {
            // Each fixed step rotates about local forward by a fifth of the angle between the
            // piece's up and world up; an angle of 180 gives a 36 degree step. Once the angle is 5
            // or less, the full remaining angle is applied in one step and status becomes FRONT,
            // which stops further rotation.
            float rollAngle = Vector3.Angle(this.transform.up, Vector3.up);
            if (rollAngle <= 5)
            {
                status = STATUS.FRONT;
            }
            else
            {
                rollAngle = rollAngle * 0.2f;
            }
            this.transform.Rotate(Vector3.forward * rollAngle, Space.Self);
        }
    }

    /// <summary>
    /// Only Start reads this, so calling it after Start leaves the objects' layers as they were.
    /// </summary>
    public void SetLayer(int _layer)
    {
        layer = _layer;
    }

    //ROW 横轴    COL  纵轴
    public void Move(int row, int col)
    {
        // Board coordinates go to a screen position first, then each axis goes to world units.
        // Screen x becomes world X and screen y becomes world Z, while the current height Y is
        // kept.
        Vector3 screenPosition = chessBoardScp.RowCol2Screen(new Vector2(row, col));
        float worldX = chessBoardScp.WidthScreen2Unit(screenPosition.x);
        float worldZ = chessBoardScp.HeightScreen2Unit(screenPosition.y);
        this.transform.position = new Vector3(worldX, this.transform.position.y, worldZ);
        rowCol = new Vector2(row, col);
    }

    //-1 前翻  0 不可动   1  前进
    public static int Compare(AIScp.VirtualChessBoard chessBoard,AIScp.VirtualPiece pieceFrom, AIScp.VirtualPiece pieceTo)
    {
        // The checks run in order. A flag or mine as mover returns -1, an empty target returns 1,
        // and a face-down or same-camp target returns -1.
        PieceScp.ROLE roleFrom = pieceFrom.role;
        if (roleFrom == PieceScp.ROLE.JUNQI || roleFrom == PieceScp.ROLE.DILEI)
        {
            return -1;
        }
        else
        {
            if (pieceTo == null)
            {
                return 1;
            }
            else
            {
                if (pieceTo.status == PieceScp.STATUS.BACK)
                {
                    return -1;
                }
                else
                {
                    PieceScp.ROLE roleTo = pieceTo.role;
                    ChessBoardScp.ENCAMPMENT encampmentFrom = ChessBoardScp.GetEncampment((int)pieceFrom.rowCol.x, (int)pieceFrom.rowCol.y);
                    ChessBoardScp.ENCAMPMENT encampmentTo = ChessBoardScp.GetEncampment((int)pieceTo.rowCol.x, (int)pieceTo.rowCol.y);
                    PieceScp.CAMP campFrom = pieceFrom.camp;
                    PieceScp.CAMP campTo = pieceTo.camp;
                    if (campFrom == campTo)
                    {
                        return -1;
                    }
                    else
                    {
                        // The base result is the rank difference: LVZHANG (7) onto PAIZHANG (11)
                        // gives 4, equal ranks give 0, and a weaker mover gives a negative value.
                        // The checks below can overwrite it.
                        int compare = roleTo - roleFrom;
                        //炸弹
                        if (roleFrom == ROLE.ZHADAN || roleTo == ROLE.ZHADAN)
                        {
                            // A bomb on either side always ties, giving 0.
                            compare = 0;
                        }
                        //阵营中
                        if (encampmentTo == ChessBoardScp.ENCAMPMENT.ZHEN || encampmentTo == ChessBoardScp.ENCAMPMENT.XINGYIN)
                        {
                            // A target standing in a ZHEN or XINGYIN encampment is protected (-1)
                            // unless it is a flag or a mine.
                            if (roleTo != PieceScp.ROLE.JUNQI && roleTo != PieceScp.ROLE.DILEI)
                            {
                                compare = -1;
                            }
                        }
                        //地雷
                        if (roleTo == ROLE.DILEI)
                        {
                            // A mine beats every mover except GONGBING, which wins (1), and a
                            // bomb, which ties (0).
                            compare = -1;
                            if (roleFrom == ROLE.GONGBING)
                            {
                                compare = 1;
                            }
                            else if (roleFrom == ROLE.ZHADAN)
                            {
                                compare = 0;
                            }
                        }
                        //军旗
                        if (roleTo == ROLE.JUNQI)
                        {
                            compare = -1;
                            // Only GONGBING can take a flag, and only once IsDileiClear reports
                            // true for the flag's camp.
                            if (pieceFrom.role == ROLE.GONGBING)
                            {
                                if (chessBoard.IsDileiClear(pieceTo.camp))
                                {
                                    compare = 1;
                                }
                            }
                        }
                        return compare;
                    }
                }
            }
        }
    }

    public STATUS GetStatus()
    {
        return status;
    }

    public CAMP GetCamp()
    {
        return camp;
    }

    public ROLE GetRole()
    {
        return role;
    }

    public Vector2 GetRowCol()
    {
        return rowCol;
    }

    public void Rolling()
    {
        status = STATUS.ROLLING;
    }

    /// <summary>
    /// AddOutline shows the outline without pulsing. ZoomOutline shows it with pulsing set as
    /// requested, and DeOutline hides it and stops the pulse.
    /// </summary>
    public void AddOutline()
    {
        outLine.GetComponent<PieceOutlineScp>().SetZoom(false);
        outLine.gameObject.SetActive(true);
    }

    public void ZoomOutline(bool zoom)
    {
        outLine.GetComponent<PieceOutlineScp>().SetZoom(zoom);
        if (!outLine.gameObject.activeSelf)
        {
            outLine.gameObject.SetActive(true);
        }
    }

    public void DeOutline()
    {
        outLine.GetComponent<PieceOutlineScp>().SetZoom(false);
        outLine.gameObject.SetActive(false);
    }

    /// <summary>
    /// Joins each argument's ToString with underscores, so (CAMP.BLUE, ROLE.DILEI) gives
    /// "BLUE_DILEI". SplitKey reverses this for parts that contain no underscore.
    /// </summary>
    public static string GetKey(params object[] keys)
    {
        List<String> theStringList = new List<String>();
        foreach (var aString in keys)
        {
            theStringList.Add(aString.ToString());
        }
        return String.Join("_", theStringList.ToArray());
    }

    public static string[] SplitKey(string key)
    {
        return key.Split('_');
    }
}
