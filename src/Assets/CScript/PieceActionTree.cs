/*
 * Holds a min-max game tree of piece actions. Each node stores an action, a depth and an isOwn
 * flag, and AddChild flips isOwn and adds one to the depth at every level. Child selection reads
 * GetEScore: nodes with isOwn set pick the lowest-scoring child, the others the highest. FeedSelf,
 * FeedBack and UpdateBack copy eScoreOwn and eScoreOther from a chosen child into its parent,
 * stopping at the root. Pruning keeps the best n children at one level and a single best child
 * below it. Leaves are visited breadth first and turned into root-to-leaf paths.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AIScp
{
/// <summary>
/// Ordering delegates to PieceAction.CompareTo, so both nodes need a non-null pieceAction; the
/// tree's root has none.
/// </summary>
public class PieceActionNode : System.IComparable<PieceActionNode>
{
    public PieceActionNode parent = null;
    public List<PieceActionNode> children = null;
    public AIScp.PieceAction pieceAction = null;
    public bool isOwn;
    public int deepth;

    public int CompareTo(PieceActionNode other)
    {
        return this.pieceAction.CompareTo(other.pieceAction);
    }

    public PieceActionNode(PieceActionNode _parent, AIScp.PieceAction _pieceAction, bool _isOwn, int _deepth)
    {
        this.parent = _parent;
        this.pieceAction = _pieceAction;
        this.children = new List<PieceActionNode>();
        this.isOwn = _isOwn;
        this.deepth = _deepth;
    }

    public PieceActionNode AddChild(AIScp.PieceAction _pieceAction)
    {
        PieceActionNode ret = new PieceActionNode(this, _pieceAction, !isOwn, deepth + 1);
        children.Add(ret);
        return ret;
    }

    /// <summary>
    /// Replaces the list instead of clearing it, so a list reference obtained earlier still holds
    /// the old children.
    /// </summary>
    public void ClearChildren()
    {
        if (children.Count > 0)
        {
            children = new List<PieceActionNode>();
        }
    }

    /// <summary>
    /// Returns null when there are no children, and ties keep the earliest child. For child scores
    /// 3, 7 and 5, an own node returns the 3 child and any other node returns the 7 child.
    /// </summary>
    public PieceActionNode GetBestChild()
    {
        PieceActionNode ret = null;
        float bestValue = (this.isOwn) ? float.MaxValue : float.MinValue;

        foreach (var c in children)
        {
            float cValue = c.pieceAction.GetEScore();
            if (this.isOwn) { // Owner is own, choose the minimum
                if (cValue < bestValue)
                {
                    bestValue = cValue;
                    ret = c;
                }
            }
            else { // Owner isn't own, choose the maximum
                if (cValue > bestValue)
                {
                    bestValue = cValue;
                    ret = c;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Repeats the GetBestChild scan n times, and the dictionary marks indices already taken.
    /// Results come back in rank order, with n clamped to the child count. For scores 4, 9 and 6
    /// with n=2 on a non-own node, it returns the 9 child, then the 6 child.
    /// </summary>
    public List<PieceActionNode> GetBestChildren(int n)
    {
        var set = new Dictionary<int, int>();
        var idxs = new List<int>();

        n = Mathf.Min(n, children.Count);

        for (int x = 0; x < n; x++)
        {
            float best = (this.isOwn) ? float.MaxValue : float.MinValue;
            int bestChild = -1;

            for (int j = 0; j < children.Count; j++)
            {
                if (set.ContainsKey(j))
                    continue;

                var child = children[j];
                var v = child.pieceAction.GetEScore();

                if (this.isOwn)
                {
                    if (v < best)
                    {
                        best = v;
                        bestChild = j;
                    }
                }
                else 
                {
                    if (v > best)
                    {
                        best = v;
                        bestChild = j;
                    }
                }
            }

            if (bestChild >= 0)
            {
                set[bestChild] = 1;
                idxs.Add(bestChild);
            }
        }

        var ret = new List<PieceActionNode>();
        foreach (var i in idxs)
        {
            ret.Add(children[i]);
        }
        return ret;
    }

    /* 当叶子结点的分数确定后，使用它来修改父亲结点的分数 */
    public void FeedSelf()
    {
        // Updates only this node from its best child without recursing; both the root and leaves
        // are left untouched.
        if (this.parent == null || this.IsLeaf()) return;

        var best = GetBestChild();
        this.pieceAction.eScoreOwn = best.pieceAction.eScoreOwn;
        this.pieceAction.eScoreOther = best.pieceAction.eScoreOther;
    }

    /* 从此结点向上修改分数直到根结点 */
    public void FeedBack()
    {
        // A leaf keeps its own scores and passes the call up, while each inner node on the way
        // re-selects its best child. The root is never changed.
        if (this.parent == null) return;

        if (this.IsLeaf())
        {
            parent.FeedBack();
            return;
        }

        var best = GetBestChild();
        this.pieceAction.eScoreOwn = best.pieceAction.eScoreOwn;
        this.pieceAction.eScoreOther = best.pieceAction.eScoreOther;
        parent.FeedBack();
    }

    /// <summary>
    /// Unlike FeedBack, each ancestor copies the child the call came from, not its best child. A
    /// call starting at a leaf therefore pushes that leaf's scores along its whole path, even past
    /// better siblings. Only a direct call on an inner node without an argument picks the best
    /// child.
    /// </summary>
    public void UpdateBack(PieceActionNode childNode = null)
    {
        if (this.parent == null)
            return;
        if (this.IsLeaf())
        {
            parent.UpdateBack(this);
            return;
        }
        if (childNode == null)
        {
            childNode = GetBestChild();
        }
        this.pieceAction.eScoreOwn = childNode.pieceAction.eScoreOwn;
        this.pieceAction.eScoreOther = childNode.pieceAction.eScoreOther;
        parent.UpdateBack(this);
    }

    public bool IsLeaf()
    {
        return this.children.Count <= 0;
    }

    /* Min-max查找兵棋动作完成后，寻找最优路径 */
    public PieceActionNode GetBestLeaf()
    {
        // The result is only meaningful once scores have been propagated up; a leaf returns
        // itself.
        var current = this;
        while (!current.IsLeaf())
        {
            current = current.GetBestChild();
        }
        return current;
    }

    public IEnumerable<PieceActionNode> GetAllLeaves()
    {
        // Visits level by level, left to right, and yields each leaf as it is reached.
        var q = new Queue<PieceActionNode>();
        q.Enqueue(this);
        while (q.Count > 0)
        {
            var node = q.Dequeue();
            if (node.IsLeaf())
                yield return node;
            else
                foreach (var c in node.children)
                {
                    q.Enqueue(c);
                }
        }
    }

    /// <summary>
    /// Each path runs from just below this node down to a leaf and excludes this node itself.
    /// </summary>
    public IEnumerable<List<PieceActionNode>> GetAllBranch()
    {
        foreach (var leafNode in GetAllLeaves())
        {
            var nodeList = new List<PieceActionNode>();
            var node = leafNode;
            while (node != this)
            {
                nodeList.Add(node);
                node = node.parent;
            }
            nodeList.Reverse();
            yield return nodeList;
        }
    }

    public List<PieceActionNode> GetBestBranch()
    {
        // Unlike GetAllBranch, the path starts with this node.
        var branch = new List<PieceActionNode>();

        var best = this;
        branch.Add(best);
        while (!best.IsLeaf())
        {
            best = best.GetBestChild();
            branch.Add(best);
        }
        return branch;
    }

    public void PruneNode(int n = 1)
    {
        if (this.IsLeaf())
            return;
        // n applies only at this level. Every descendant keeps just its single best child, so each
        // kept child ends up heading one chain.
        this.children = this.GetBestChildren(n);

        foreach (var child in this.children)
        {
            child.PruneNode(1);
        }
    }

    public bool IsReback()
    {
        // list[0] is this node, and the indices 2, 4 and so on hold nodes with the same isOwn flag
        // as this node. The check returns true when any such move has a z,w equal to the x,y of
        // this node's move. A 5-node branch checks indices 2 and 4, and branches shorter than 4
        // return false.
        var list = GetBestBranch();
        if (list.Count >= 4)
        {
            var pa = list[0].pieceAction;
            if (pa.id == AIScp.PieceAction.ID.MOVE)
            {
                var move = list[0].pieceAction.move;
                var OFirst = new Vector2Int((int)move.x, (int)move.y);
                for (int i = 2; i < list.Count; i+=2) {
                    var pai = list[i].pieceAction;
                    if (pai.id == AIScp.PieceAction.ID.MOVE)
                    {
                        var moveI = list[i].pieceAction.move;
                        var OSecond = new Vector2Int((int)moveI.z, (int)moveI.w);
                        if ((OFirst.x == OSecond.x) && (OFirst.y == OSecond.y))
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
}

/// <summary>
/// The root is a placeholder with a null action and isOwn false, so first-level children get isOwn
/// true.
/// </summary>
public class PieceActionTree
{
    public PieceActionNode nodeRoot;

    public PieceActionTree()
    {
        this.nodeRoot = new PieceActionNode(null, null, false, 0);
    }

    /// <summary>
    /// All of the root's children are kept; pruning to n starts one level below them. With n=2,
    /// each first-level child keeps its 2 best children, and each of those keeps a single chain.
    /// </summary>
    public void PruneTree(int n=1)
    {
        foreach (var child in nodeRoot.children)
        {
            child.PruneNode(n);
        }
    }

    /// <summary>
    /// Same paths as PieceActionNode.GetAllBranch, taken from the root, which is excluded from
    /// every path.
    /// </summary>
    public IEnumerable<List<PieceActionNode>> GetAllBranch()
    {
        foreach (var leafNode in nodeRoot.GetAllLeaves())
        {
            var nodeList = new List<PieceActionNode>();
            var node = leafNode;
            while (node != nodeRoot)
            {
                nodeList.Add(node);
                node = node.parent;
            }
            nodeList.Reverse();
            yield return nodeList;
        }
    }
}
}
