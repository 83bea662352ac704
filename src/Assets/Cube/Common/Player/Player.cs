/*
 * Turns board clicks into actions for one camp, and can ask an AI for that camp's next move.
 * OnClick reads the clicked cell from ChessBoardScp and then does one of four things: flips a
 * face-down piece, selects an own face-up piece, captures an opposing piece, or moves to an empty
 * cell. Every action that changes the board also clears the selection and calls TurnPlayer. The
 * selected piece is the only state carried from one click to the next. AIEffect reads from the AI
 * built by the last AIRun, so AIRun must come first.
 */
namespace PlayerScp {

using UnityEngine;
using ToolsScp;
using AIScp;

public class Player {

	private Transform chessBoard;
	private ChessBoardScp chessBoardScp;

	private PieceScp.CAMP camp;
	private STATUS status;

	/// <summary>
	/// The own piece picked by an earlier click; null while nothing is selected.
	/// </summary>
	private Transform pieceChoosed = null;

	private AI ai;

	public Player(Transform _chessBoard, PieceScp.CAMP _camp)
	{
		this.chessBoard = _chessBoard;
		this.chessBoardScp = chessBoard.GetComponent<ChessBoardScp>();

		this.camp = _camp;
		this.status = STATUS.THINKING;
	}

	/// <summary>
	/// Builds a fresh AI over the given virtual board on every call and keeps it in ai for
	/// AIEffect.
	/// </summary>
	public PieceAction AIRun(VirtualChessBoard vChessBoard, int threadNum)
	{
		ai = new AI(vChessBoard, camp);
		PieceAction pieceAction = ai.NextStep(threadNum);

        return pieceAction;
	}

	/// <summary>
	/// Reads the usage of an action index from the AI of the last AIRun; before any AIRun, ai is
	/// null and this throws NullReferenceException.
	/// </summary>
	public Tuple<int, int> AIEffect(int idx)
	{
		return ai.GetPieceActionUsage(idx);
	}

	public PieceScp.CAMP GetCamp()
	{
		return camp;
	}

    /// <summary>
    /// Copies the selected piece's camp, role, status and row/column into a new VirtualPiece, or
    /// returns null when nothing is selected.
    /// </summary>
    public VirtualPiece GetChoosedPiece()
    {
        if(pieceChoosed != null)
        {
            PieceScp pieceScp = pieceChoosed.GetComponent<PieceScp>();
            PieceScp.CAMP _camp = pieceScp.GetCamp();
            PieceScp.ROLE role = pieceScp.GetRole();
            PieceScp.STATUS status = pieceScp.GetStatus();
            Vector2 rowCol = pieceScp.GetRowCol();

            return new VirtualPiece(_camp, role, status, rowCol);
        }

        return null;
    } 

    public void ClearClick()
    {
        this.pieceChoosed = null;
    }

    /*
	 * enum STATUS {THINKING, TURNPIECE, CHOOSEPIECE, MOVEPIECE}	
     * 
     * 0.根据棋子状态做相应操作
     *  BACK 翻転棋子
     *  ROLLING 忽略
     *  FRONT 成为选中棋子
     * 1.上一步选中棋子，分为自己阵地和对方阵地
     * 1.1自己棋子
     *  当前选中棋子状态设置为高亮，并成为选中棋子
     * 1.1对方棋子
     * 1.1.1没有选中自己的棋子，忽略
     * 1.1.2已选中自己棋子，比大小
     *  大吃小 & 有路
     *   移动选中的棋子到对方阵地 并重置相关状态，清空选中棋子
     *  其他（小吃大 || 没路）
     *   忽略
     * 2.上一步未选中棋子（选中空Cell）
     *  拥有通路
     *  	移动选中的棋子 到空Cell，并重置相关状态，清空选中棋子
     *  没通路
     * 		忽略
     */
    public void OnClick(int row, int col)
	{
        // Board snapshot taken before any change, used below for the strength comparison and the
        // route check.
        VirtualChessBoard vChessBoard = VirtualChessBoard.Create(chessBoardScp);
		Transform piece = chessBoardScp.GetPiece(row, col);
		ChessBoardScp.ENCAMPMENT encampment = ChessBoardScp.GetEncampment(row, col);

		if(piece != null)
		{
			PieceScp pieceScp = piece.GetComponent<PieceScp>();
			PieceScp.CAMP _camp = pieceScp.GetCamp();
			PieceScp.ROLE role = pieceScp.GetRole();
			PieceScp.STATUS pieceStatus = pieceScp.GetStatus();

			switch(pieceStatus)
			{
			case PieceScp.STATUS.BACK:
				// Flipping a face-down piece uses up the turn and drops any selection.
				chessBoardScp.RollPiece(row, col);
                pieceChoosed = null;
				chessBoardScp.TurnPlayer();
				break;

			case PieceScp.STATUS.ROLLING:
                pieceChoosed = null;
				break;

			case PieceScp.STATUS.FRONT:
				if(_camp == camp)
				{
                    // 1.1
                    chessBoardScp.AddOutline(row, col);
                    chessBoardScp.ZoomOutline(row, col, true);
					pieceChoosed = piece;
				}
				else
				{
					if(pieceChoosed != null)
					{
                        // 1.2.1
                        PieceScp pieceChoosedScp = pieceChoosed.GetComponent<PieceScp>();
                        // GetRowCol packs the row in x and the column in y.
                        int pieceChoosedRow = (int)pieceChoosedScp.GetRowCol().x;
                        int pieceChoosedCol = (int)pieceChoosedScp.GetRowCol().y;

                        VirtualPiece pieceChoosedV = vChessBoard.pieces[pieceChoosedRow, pieceChoosedCol];
                        VirtualPiece pieceToBeEatV = vChessBoard.pieces[row, col];
                        int compareResult = PieceScp.Compare(vChessBoard, pieceChoosedV, pieceToBeEatV);

						// A capture needs a free route and a non-negative comparison. The
						// comparison result is forwarded to MovePiece, while a move onto an empty
						// cell passes -1 instead.
						if(vChessBoard.IsRoutePass(pieceChoosedRow, pieceChoosedCol, row, col) && compareResult >= 0)
						{
                            chessBoardScp.MovePiece(pieceChoosedRow, pieceChoosedCol, row, col, compareResult);
							pieceChoosed = null;
							chessBoardScp.TurnPlayer();
						}
					}
				}
				break;
			}
		}
		else
		{
			// 没有棋子，即为空阵地
			if(pieceChoosed != null)
			{
                // 1.2.2
				PieceScp pieceChoosedScp = pieceChoosed.GetComponent<PieceScp>();
				int pieceChoosedRow = (int)pieceChoosedScp.GetRowCol().x;
				int pieceChoosedCol = (int)pieceChoosedScp.GetRowCol().y;

				if(vChessBoard.IsRoutePass(pieceChoosedRow, pieceChoosedCol, row, col))
				{
                    chessBoardScp.MovePiece(pieceChoosedRow, pieceChoosedCol, row, col, -1);
					pieceChoosed = null;
					chessBoardScp.TurnPlayer();
				}
			}
		}
	}

	public enum STATUS {THINKING, TURNPIECE, CHOOSEPIECE, MOVEPIECE}
}

}
