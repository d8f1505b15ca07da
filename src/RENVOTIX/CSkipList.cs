using System;
using System.Collections;
using System.Collections.Generic;

namespace RENVOTIX
{
    /// <summary>
    /// Represents a collection of keys and values. 
    /// <remarks>It can be considered a BST. but similar with a AVL trees, this tree is though a skip list.</remarks>
    /// <para>关于计算高度的公式：h = ceil(log_2(n/sqrt(3))</para>
    /// </summary>
    /// <typeparam name="T">Type of the key.</typeparam>
    /// <typeparam name="U">Type of the data.</typeparam>
    public class CSkipList<T, U> :
        IDictionary<T, U>
    {
        #region private
        /// <summary>
        /// Shared by every instance because the field is static.
        /// </summary>
        static System.Random m_oRandom = null;
        /// <summary>
        /// 指向头节点，因为跳表的特点，头节点是不能删除的，所以这个指针永远有效并且指向开始
        /// </summary>
        internal CSkipListNode<T, U> m_oHeader = null;
        /// <summary>
        /// 指向尾节点的指针
        /// </summary>
        internal CSkipListNode<T, U> m_oTail = null;
        /// <summary>
        /// 表示跳表的高度 h = ceil(log_2(n/3))
        /// <para>表示从第0层为起点的索引层总个数，不包括基础层</para>
        /// </summary>
        int m_dwHeight = 0;
        /// <summary>
        /// 键的集合
        /// </summary>
        System.Collections.Generic.ICollection<T> m_oKeys = null;
        /// <summary>
        /// 值的集合
        /// </summary>
        System.Collections.Generic.ICollection<U> m_oValues = null;
        /// <summary>
        /// 表示当前跳表中包含元素的个数
        /// </summary>
        public int Count { get; private set; }
        /// <summary>
        /// 用于比较键的比较器
        /// </summary>
        public System.Collections.Generic.IComparer<T> Comparer { get; }
        /// <summary>
        /// Counts the zero bits below the lowest set bit. For example, 12 is binary 1100, so the
        /// result is 2.
        /// </summary>
        private uint _TrailingZeroCount(uint x) {
            // Zero has no set bit, so the loop below would never end. The full bit width, 32, is
            // returned instead.
            if (x == 0)
                return 8 * sizeof(uint);
            uint c = 0;
            while ((x & 1) == 0) {
                x >>= 1;
                c++;
            }
            return c;
        }
        #endregion
        #region interface
        /// <summary>
        /// Gets the first node in the <see cref="T:RENVOTIX.CSkipList`2"/>.
        /// </summary>
        /// <returns>The first node <see cref="T:RENVOTIX.CSkipList`2"/>.</returns>
        public CSkipListNode<T, U> First => m_oHeader.m_oForward[0];

        /// <summary>
        /// Gets the Last node in the <see cref="T:RENVOTIX.CSkipList`2"/>.
        /// </summary>
        /// <returns>The last node <see cref="T:RENVOTIX.CSkipList`2"/>.</returns>
        public CSkipListNode<T, U> Last => m_oTail;

        /// <summary>
        /// 在指定位置插入指定的跳表节点。
        /// </summary>
        /// <param name="oNode">要插入<see cref="T:RENVOTIX.CSkipListNode`2"/></param>
        /// <returns>插入成功返回node本身，插入失败返回空</returns>
        public CSkipListNode<T, U> InsertIfNotExist(CSkipListNode<T, U> oNode) {
            // The search starts at the header. The header holds no element and always stays in the
            // list, so it is a valid predecessor at every level.
            var node = this.m_oHeader;
            var obj = (T)oNode.m_oX;
            int rank = 0;
            // Holds one slot per level of the header. After the descent, vect[i] is the last node
            // at level i whose key is below the new key, and ranks[i] is its rank.
            var vect = new CSkipListNode<T, U>[this.m_oHeader.m_oForward.Length];
            int[] ranks = new int[vect.Length];
            // The search goes from the top level down. Each level starts where the level above
            // stopped, so only a few nodes are passed at each level.
            for (var i = this.m_oHeader.m_oForward.Length - 1; i >= 0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, obj) < 0) {
                    rank += (int)node.m_oWidth[i];
                    node = node.m_oForward[i];
                }
                // This is recorded before moving down a level. Only vect[0] is used for linking,
                // and _InsertAfter finds the higher predecessors by walking backwards.
                vect[i] = node;
                ranks[i] = rank;
            }

            // After the descent, node is the last node with a key below the new one. Its level-0
            // successor is the only place where an equal key can be. An equal key means the insert
            // is skipped and null is returned.
            if (node.m_oForward[0] == null || this.Comparer.Compare((T)node.m_oForward[0].m_oX, obj) != 0) {
                oNode.m_dwRank = rank;
                _InsertAfter(vect[0], oNode);
                _Widen(vect, ranks, rank, oNode);
                // Brings the header's level count back in line with the levels that actually hold
                // nodes.
                _Fix(this.m_dwHeight);
                this.Count++;
                return oNode;
            }
            return null;
        }

        /// <summary>
        /// 插入新的元素到指定位置
        /// </summary>
        /// <param name="oKey">Newly supplied key</param>
        /// <param name="oValue">Newly supplied value</param>
        /// <returns>一个包含插入指定元素的节点和插入结果的<see cref="T:System.Collections.Generic.KeyValuePair`2"/></returns>
        public KeyValuePair<CSkipListNode<T, U>, bool> InsertIfNotExist(T oKey, U oValue) {
            // Does the same search as the node overload, but also sums widths to get the rank of
            // the insertion point.
            var node = this.m_oHeader;
            int rank = 0;
            var vect = new CSkipListNode<T, U>[this.m_oHeader.m_oForward.Length];
            int[] ranks = new int[vect.Length];
            for (var i = this.m_oHeader.m_oForward.Length - 1; i >= 0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, oKey) < 0) {
                    // Width i is the number of level-0 steps that this level-i link covers. Adding
                    // it as the link is followed gives the rank of the node reached.
                    rank += (int)node.m_oWidth[i];
                    node = node.m_oForward[i];
                }
                vect[i] = node;
                ranks[i] = rank;
            }
            // The key is absent when the successor is null, when the list is empty, or when the
            // successor holds a different key.
            if (node.m_oForward[0] == null || this.Comparer.Compare((T)node.m_oForward[0].m_oX, oKey) != 0) {
                // The rank found by the search is stored in the new node.
                var oNewNode = new CSkipListNode<T, U>(oKey, oValue, rank);
                this._InsertAfter(vect[0], oNewNode);
                _Widen(vect, ranks, rank, oNewNode);
                _Fix(m_dwHeight);
                this.Count++;
                return new KeyValuePair<CSkipListNode<T, U>, bool>(oNewNode, true);
            } else {
                // On a duplicate key, the existing node is returned with false, and its value is
                // left as it was.
                return new KeyValuePair<CSkipListNode<T, U>, bool>(node.m_oForward[0], false);
            }
        }

        /// <summary>
        /// Links oNewNode directly after oPrevNode at level 0. At each higher level, it links after
        /// the nearest earlier node that is tall enough for that level.
        /// </summary>
        private void _InsertAfter(CSkipListNode<T, U> oPrevNode, CSkipListNode<T, U> oNewNode) {
            // The assignment and the null test happen in one expression. With a null predecessor,
            // level 0 is not linked.
            if ((oNewNode.m_oBackward[0] = oPrevNode) != null) {
                // When the new node has no successor, it becomes the new tail.
                if ((oNewNode.m_oForward[0] = oPrevNode.m_oForward[0]) != null)
                    oNewNode.m_oForward[0].m_oBackward[0] = oNewNode;
                else
                    this.m_oTail = oNewNode;
                // This is set last. If it were set before the lines above, oPrevNode's old
                // successor would be lost.
                oPrevNode.m_oForward[0] = oNewNode;
            }
            // Level 0 is handled above. Each higher level is linked only up to the height of the
            // new node's own arrays.
            for (int i = 1; i < oNewNode.m_oForward.Length; i++) {
                while (oPrevNode.m_oForward.Length <= i && (oPrevNode = oPrevNode.m_oBackward[i >= oPrevNode.m_oBackward.Length ? i - 1 : i]) != null) ;
                // Stops when no earlier node reaches level i. The new node then stays unlinked at
                // that level and above.
                if (oPrevNode == null || i >= oPrevNode.m_oForward.Length) break;
                // The same splice as at level 0: first the backward link, then the successor's
                // back pointer, then the predecessor's forward link.
                if ((oNewNode.m_oBackward[i] = oPrevNode) != null) {
                    if ((oNewNode.m_oForward[i] = oPrevNode.m_oForward[i]) != null)
                        oNewNode.m_oForward[i].m_oBackward[i] = oNewNode;
                    oPrevNode.m_oForward[i] = oNewNode;
                }
            }
        }

        /// <summary>
        /// After oNewNode is linked behind the predecessors vect, whose ranks are ranks: splits the
        /// width of each link that now ends at oNewNode, widens by one each link that passes over
        /// it, and moves every later node one rank up.
        /// </summary>
        private void _Widen(CSkipListNode<T, U>[] vect, int[] ranks, int dwRank, CSkipListNode<T, U> oNewNode) {
            for (int i = 0; i < vect.Length; i++) {
                if (i < oNewNode.m_oForward.Length && vect[i].m_oForward[i] == oNewNode) {
                    if (oNewNode.m_oForward[i] != null)
                        oNewNode.m_oWidth[i] = vect[i].m_oWidth[i] + (ulong)ranks[i] - (ulong)dwRank;
                    vect[i].m_oWidth[i] = (ulong)(dwRank + 1 - ranks[i]);
                } else if (vect[i].m_oForward[i] != null)
                    vect[i].m_oWidth[i]++;
            }
            for (var p = oNewNode.m_oForward[0]; p != null; p = p.m_oForward[0])
                p.m_dwRank++;
        }

        /// <summary>
        /// Steps down from dwCapacity while the header's link at that level is empty, but never
        /// below 0. The result is the highest level that still holds a node.
        /// </summary>
        private int _Fix(int dwCapacity) {
            while (this.m_oHeader.m_oForward[dwCapacity] == null && dwCapacity-- > 0) ;
            // _Reserve only grows the header's arrays. When the capacity drops, the arrays keep
            // their length.
            _Reserve(m_oHeader, dwCapacity);
            return dwCapacity;
        }

        /// <summary>
        /// Grows the node's forward, backward and width arrays to dwCapacity + 1 entries. The
        /// height is recorded only when growing happens.
        /// </summary>
        private void _Reserve(CSkipListNode<T, U> oNode, int dwCapacity) {
            if (oNode.m_oForward.Length < (dwCapacity + 1)) {
                this.m_dwHeight = dwCapacity;
                // Node size changes
                lock (oNode) {
                    CSkipListNode<T, U>[] FDim = new CSkipListNode<T, U>[this.m_dwHeight + 1];
                    // Copies the shorter of the two lengths, so existing links keep their level
                    // positions. The new slots start as null or 0.
                    System.Array.Copy(oNode.m_oForward, FDim, System.Math.Min(oNode.m_oForward.Length, FDim.Length));
                    oNode.m_oForward = FDim;

                    CSkipListNode<T, U>[] BDim = new CSkipListNode<T, U>[this.m_dwHeight + 1];
                    System.Array.Copy(oNode.m_oBackward, BDim, System.Math.Min(oNode.m_oBackward.Length, BDim.Length));
                    oNode.m_oBackward = BDim;

                    ulong[] WDim = new ulong[this.m_dwHeight + 1];
                    System.Array.Copy(oNode.m_oWidth, WDim, System.Math.Min(oNode.m_oWidth.Length, WDim.Length));
                    oNode.m_oWidth = WDim;
                }
            }
        }

        /// <summary>
        /// 根据指定的键和找到返回跳表节点
        /// </summary>
        /// <param name="oKey">查找跳表节点的key</param>
        /// <returns>返回查找到的跳表节点</returns>
        public CSkipListNode<T, U> TryGet(T oKey, out int dwRank) {
            // If the key is never reached, dwRank keeps the rank of the header or of the last node
            // passed.
            dwRank = this.m_oHeader.m_dwRank;
            CSkipListNode<T, U> p = this.m_oHeader;
            // This loop is bounded by m_dwHeight, while the other searches use the length of the
            // header's arrays. The two must agree, or levels will be skipped or indexed past the
            // end.
            for (int i = this.m_dwHeight; i >= 0; i--) {
                while (p.m_oForward[i] != null) {
                    // Returns as soon as the key is found at any level, without going down to
                    // level 0.
                    if (this.Comparer.Compare((T)p.m_oForward[i].m_oX, oKey) == 0)
                        return p.m_oForward[i];
                    // A greater key ends the scan of this level. The search then drops one level
                    // from the same node.
                    if (this.Comparer.Compare((T)p.m_oForward[i].m_oX, oKey) > 0)
                        break;
                    p = p.m_oForward[i];
                    // The rank stored in the node is used here, not the sum of widths.
                    dwRank = p.m_dwRank;
                }
            }
            // Null means the key is absent. dwRank still reports the last node passed.
            return null;
        }
        /// <summary>
        /// Returns the first node whose key is not below oKey, or null if every key is smaller.
        /// dwRank is the header's rank plus the summed widths up to the node before it.
        /// </summary>
        public CSkipListNode<T, U> TryGetGreaterOrEqual(T oKey, out int dwRank) {
            dwRank = this.m_oHeader.m_dwRank;
            var node = this.m_oHeader;
            int rank = 0;
            for (var i = this.m_oHeader.m_oForward.Length - 1; i >= 0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, oKey) < 0) {
                    rank += (int)node.m_oWidth[i];
                    node = node.m_oForward[i];
                }
            }
            // The descent stops on the last node below oKey, so its level-0 successor is the first
            // node at or above oKey.
            node = node.m_oForward[0];
            dwRank += rank;
            return node;
        }
        /// <summary>
        /// 查找大于oKey的节点
        /// </summary>
        /// <param name="oKey">查询接近的key</param>
        /// <param name="dwRank">传出接近节点的排名</param>
        /// <returns></returns>
        public CSkipListNode<T, U> TryGetGreater(T oKey, out int dwRank) {
            // Returns the first node whose key is strictly above oKey, or null.
            dwRank = this.m_oHeader.m_dwRank;
            var node = this.m_oHeader;
            int rank = 0;
            for (var i = this.m_oHeader.m_oForward.Length - 1; i >= 0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, oKey) < 0) {
                    rank += (int)node.m_oWidth[i];
                    node = node.m_oForward[i];
                }
            }
            // Without an equal key, the successor is already the first greater node.
            if (node.m_oForward[0] == null || this.Comparer.Compare((T)node.m_oForward[0].m_oX, oKey) != 0) {
                 node = node.m_oForward[0];
                 dwRank += rank;
            }else {
                // An equal key is skipped by one more step. The width of that step is added, and
                // the result can be null when the equal key is last.
                dwRank += rank + (int)node.m_oWidth[0];
                node = node.m_oForward[0].m_oForward[0];
            }
            return node;
        }/// <summary>
         /// 查询小于或等于oKey的元素
         /// </summary>
         /// <param name="oKey">查询接近的key</param>
         /// <param name="dwRank">传出接近节点的排名</param>
         /// <returns></returns>
        public CSkipListNode<T, U> TryGetLessOrEqual(T oKey, out int dwRank) {
            // Returns the node with key equal to oKey when one exists. Otherwise it returns the
            // last node below oKey. When no key is at or below oKey, it returns the header itself.
            dwRank = this.m_oHeader.m_dwRank;
            var node = this.m_oHeader;
            var rank = 0;
            for (var i = this.m_oHeader.m_oForward.Length - 1; i >= 0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, oKey) < 0) {
                    rank += (int)node.m_oWidth[i];
                    node = node.m_oForward[i];
                }
            }
            // Steps onto the equal key only. Without one, the predecessor from the descent is the
            // answer.
            if (node.m_oForward[0] != null && this.Comparer.Compare((T)node.m_oForward[0].m_oX, oKey) == 0) {
                rank += (int)node.m_oWidth[0];
                node = node.m_oForward[0];
            }
            dwRank += rank;
            return node;
        }

        /// <summary>
        /// 根据指定的key移除跳表节点
        /// </summary>
        /// <param name="oKey">查询key</param>
        /// <returns>命中返回true，没命中返回false</returns>
        public bool Remove(T oKey)
        {
            // Finds the predecessor at each level, the same way an insert does.
            var node = this.m_oHeader;
            CSkipListNode<T,U>[] vect = new CSkipListNode<T,U>[this.m_oHeader.m_oForward.Length];
            for (var i = this.m_oHeader.m_oForward.Length-1; i >=0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, oKey) < 0) node = node.m_oForward[i];
                vect[i] = node;
            }
            // Removal happens only on an exact key match. Otherwise nothing changes and false is
            // returned.
            if (node.m_oForward[0] != null && this.Comparer.Compare((T)node.m_oForward[0].m_oX, oKey) == 0) {
                CSkipListNode<T, U> t = null;
                CSkipListNode<T, U> removed = node.m_oForward[0];
                // Goes from the top level down. Levels where the predecessor links to the removed
                // node are unlinked and take over its width, less one; links that pass over it
                // shrink by one.
                for (var i = this.m_dwHeight; i >= 0; i--) {
                    if (vect[i].m_oForward[i] == removed) {
                        vect[i].m_oWidth[i] = vect[i].m_oWidth[i] + removed.m_oWidth[i] - 1;
                        // The link skips over the removed node, and its successor points back at
                        // the predecessor. At the last node, the next link is null.
                        t = removed.m_oForward[i];
                        vect[i].m_oForward[i] = t;
                        if (t != null)
                            t.m_oBackward[i] = vect[i];
                    } else if (vect[i].m_oForward[i] != null) {
                        vect[i].m_oWidth[i]--;
                    }
                }
                if (this.m_oTail == removed)
                    this.m_oTail = vect[0] == this.m_oHeader ? null : vect[0];
                for (var p = vect[0].m_oForward[0]; p != null; p = p.m_oForward[0])
                    p.m_dwRank--;
                // Removing the only tall node can leave the top levels empty, and this brings the
                // height back down.
                _Fix(m_dwHeight);
                this.Count--;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据指定的节点移除跳表节点
        /// </summary>
        /// <param name="oNode">要删除的节点</param>
        /// <returns>命中返回真，否则返回假</returns>
        public bool Remove(CSkipListNode<T, U> oNode)
        {
            // Works like Remove(T), but finds the node by oNode's key. The node removed is the one
            // holding that key, which need not be oNode itself.
            var node = this.m_oHeader;
            CSkipListNode<T, U>[] vect = new CSkipListNode<T, U>[this.m_oHeader.m_oForward.Length];
            for (var i = this.m_oHeader.m_oForward.Length - 1; i >= 0; i--) {
                while (node.m_oForward[i] != null && this.Comparer.Compare((T)node.m_oForward[i].m_oX, (T)oNode.m_oX) < 0) node = node.m_oForward[i];
                vect[i] = node;
            }
            if (node.m_oForward[0] != null && this.Comparer.Compare((T)node.m_oForward[0].m_oX, (T)oNode.m_oX) == 0) {
                CSkipListNode<T, U> t = null;
                CSkipListNode<T, U> removed = node.m_oForward[0];
                for (var i = this.m_dwHeight; i >= 0; i--) {
                    if (vect[i].m_oForward[i] == removed) {
                        vect[i].m_oWidth[i] = vect[i].m_oWidth[i] + removed.m_oWidth[i] - 1;
                        t = removed.m_oForward[i];
                        vect[i].m_oForward[i] = t;
                        if (t != null)
                            t.m_oBackward[i] = vect[i];
                    } else if (vect[i].m_oForward[i] != null) {
                        vect[i].m_oWidth[i]--;
                    }
                }
                if (this.m_oTail == removed)
                    this.m_oTail = vect[0] == this.m_oHeader ? null : vect[0];
                for (var p = vect[0].m_oForward[0]; p != null; p = p.m_oForward[0])
                    p.m_dwRank--;
                _Fix(m_dwHeight);
                this.Count--;
                return true;
            }
            return false;
        }

        #region IDictionary implementation
        /// <summary>
        /// Adds the specified key with a value to the <see cref="T:RENVOTIX.CSkipList`2"/>.
        /// </summary>
        /// <param name="key">The unique key to be added to the <see cref="T:RENVOTIX.CSkipList`2"/>.</param>
        /// <param name="value">The value associated with the key to be added to the
        /// <see cref="T:RENVOTIX.CSkipList`2"/>.</param>
        /// <exception cref="ArgumentException">An element with the same key already exists.</exception>
        public void Add(T key, U value) {
            // A duplicate key is refused, as the dictionary contract requires, and the stored value
            // stays unchanged.
            if (!this.InsertIfNotExist(key, value).Value)
                throw new ArgumentException($"CSkipList.Add({key}) error: the key already exists");
        }

        /// <summary>
        /// Determines whether the <see cref="T:RENVOTIX.CSkipList`2"/>
        /// contains the specified key.
        /// </summary>
        /// <returns>True if the <see cref="T:RENVOTIX.CSkipList`2"/> contains the
        /// supplied key; otherwise, false.</returns>
        /// <param name="key">The key to locate in the <see cref="T:RENVOTIX.CSkipList`2"/>.</param>
        public bool ContainsKey(T key) {
            return this.TryGet(key, out _) != null;
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <returns><see langword="true"></see> if the <see cref="T:RENVOTIX.CSkipList`2"/> contains
        /// an element with the specified key; otherwise, <see langword="false"/>.</returns>
        /// <param name="key">The key whose value to get.</param>
        /// <param name="value">When this method returns, the value associated with the specified key, if the
        /// key is found; otherwise, the default value for the type of the <paramref name="value"/>
        /// parameter. This parameter is passed uninitialized.</param>
        public bool TryGetValue(T key, out U value) {
            value = default(U);
            var pNode = this.TryGet(key, out _);
            if (pNode == null)
                return false;
            value = (U)pNode.m_oY;
            return true;
        }

        /// <summary>
        /// Gets or sets the element with the specified key.
        /// </summary>
        /// <returns>The element with the specified key.</returns>
        /// <param name="key">The key of the element to get or set.</param>
        /// <exception cref="KeyNotFoundException">The property is read and <paramref name="key"/> does not exist in the collection.</exception>
        public U this[T key] {
            // Throws instead of returning default when the key is missing.
            get {
                var pNode = this.TryGet(key, out _);
                if (pNode == null)
                    throw new KeyNotFoundException($"CSkipList.this[{key}] error");
                return (U)pNode.m_oY;
            }
            // A missing key is added. An existing key's node is removed and a new one is inserted,
            // so node references held from earlier no longer refer to the stored pair.
            set {
                this.Remove(key);
                this.InsertIfNotExist(key, value);
            }
        }

        /// <summary>
        /// Gets an <see cref="T:System.Collections.Generic.IEnumerable`1"/> collection containing the keys of the <see cref="T:RENVOTIX.CSkipList`2"/>, in sorted order.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.Generic.IEnumerable`1"/> collection containing the keys of the <see cref="T:RENVOTIX.CSkipList`2"/>, in sorted order.</returns>
        public System.Collections.Generic.ICollection<T> Keys => this.m_oKeys;

        /// <summary>
        /// Gets an <see cref="T:System.Collections.Generic.IEnumerable`1"/> collection containing the values in the <see cref="T:RENVOTIX.CSkipList`2"/>, in sorted order of their associated keys.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.Generic.IEnumerable`1"/> collection containing the values in the <see cref="T:RENVOTIX.CSkipList`2"/>, in sorted order of their associated keys.</returns>
        public System.Collections.Generic.ICollection<U> Values => this.m_oValues;

        #region ICollection implementation

        public void Add(KeyValuePair<T, U> item) {
            this.Add(item.Key, item.Value);
        }

        /// <summary>
        /// Only the header's links and the tail are cleared. The header's arrays keep their current
        /// length.
        /// </summary>
        public void Clear() {
            for (int i = 0; i < this.m_oHeader.m_oForward.Length; i++)
                this.m_oHeader.m_oForward[i] = null;
            this.m_oTail = null;
            this.Count = 0;
        }

        public bool Contains(KeyValuePair<T, U> item) {
            var pNode = this.TryGet(item.Key, out _);
            if (pNode == null)
                return false;
            // Both the key and the value must match, and values are compared with the default
            // equality comparer.
            return EqualityComparer<U>.Default.Equals((U)pNode.m_oY, item.Value);
        }

        public void CopyTo(KeyValuePair<T, U>[] array, int arrayIndex) {
            var i = arrayIndex;
            var itor = this.GetEnumerator();
            while (itor.MoveNext())
                array[i++] = itor.Current;
        }

        /// <summary>
        /// This goes through Contains first, so a pair whose value differs from the stored one is
        /// not removed.
        /// </summary>
        public bool Remove(System.Collections.Generic.KeyValuePair<T, U> item) {
            if (!this.Contains(item))
                return false;
            return this.Remove(item.Key);
        }

        public bool IsReadOnly => false;
        #endregion

        #region IEnumerable implementation

        /// <summary>
        /// The enumerator starts on the header, so the first MoveNext lands on the first element.
        /// Reading Current before that reads the header.
        /// </summary>
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<T, U>> GetEnumerator() {
            KeyValueEnumerator itor = new KeyValueEnumerator();
            itor.m_oNode = this.m_oHeader;
            itor.m_oOwner = this;
            return itor;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        #endregion
        #endregion
        #endregion
        #region internal class
        /// <summary>
        /// Walks level 0 from a starting node. Changing the list while a walk is in progress is not
        /// detected.
        /// </summary>
        internal sealed class KeyValueEnumerator : System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<T, U>> {
            internal CSkipListNode<T, U> m_oNode;
            internal CSkipList<T, U> m_oOwner;

            public System.Collections.Generic.KeyValuePair<T, U> Current {
                get {
                    return new System.Collections.Generic.KeyValuePair<T, U>((T)this.m_oNode.m_oX, (U)this.m_oNode.m_oY);
                }
            }

            object System.Collections.IEnumerator.Current {
                get {
                    return this.Current;
                }
            }

            public void Dispose() {

            }

            public bool MoveNext() {
                // Reaching a null successor ends the walk. Another call after that would
                // dereference null.
                this.m_oNode = this.m_oNode.m_oForward[0];
                return this.m_oNode != null;
            }

            /// <summary>
            /// Goes back to the header, so the next MoveNext yields the first element again.
            /// </summary>
            public void Reset() {
                this.m_oNode = this.m_oOwner.m_oHeader;
            }
        }
        public sealed class KeyEnumerator : System.Collections.Generic.IEnumerator<T> {
            internal CSkipList<T, U>.KeyValueEnumerator m_oEnumerator;

            public T Current {
                get {
                    return this.m_oEnumerator.Current.Key;
                }
            }

            object System.Collections.IEnumerator.Current {
                get {
                    return this.m_oEnumerator.Current.Key;
                }
            }

            /// <summary>
            /// The inner enumerator is set to null, so this enumerator cannot be used after it is
            /// disposed.
            /// </summary>
            public void Dispose() {
                this.m_oEnumerator.Dispose();
                this.m_oEnumerator = null;
            }

            public bool MoveNext() {
                return this.m_oEnumerator.MoveNext();
            }

            public void Reset() {
                this.m_oEnumerator.Reset();
            }
        }
        public sealed class ValueEnumerator : System.Collections.Generic.IEnumerator<U> {
            internal CSkipList<T, U>.KeyValueEnumerator m_oEnumerator;

            public U Current {
                get {
                    return this.m_oEnumerator.Current.Value;
                }
            }

            object System.Collections.IEnumerator.Current {
                get {
                    return this.m_oEnumerator.Current.Value;
                }
            }

            public void Dispose() {
                this.m_oEnumerator.Dispose();
                this.m_oEnumerator = null;
            }

            public bool MoveNext() {
                return this.m_oEnumerator.MoveNext();
            }

            public void Reset() {
                this.m_oEnumerator.Reset();
            }
        }
        private sealed class KeyCollection : System.Collections.Generic.ICollection<T>
        {
            private CSkipList<T, U> m_oOwner;

            public int Count {
                get {
                    return this.m_oOwner.Count;
                }
            }

            public bool IsReadOnly {
                get {
                    return true;
                }
            }

            public void Add(T item) {
                throw new NotSupportedException();
            }

            public void Clear() {
                throw new NotSupportedException();
            }

            public bool Remove(T item) {
                throw new NotSupportedException();
            }

            public bool Contains(T item) {
                return this.m_oOwner.ContainsKey(item);
            }

            public void CopyTo(T[] array, int arrayIndex) {
                var i = arrayIndex;
                var itor = this.GetEnumerator();
                while (itor.MoveNext())
                    array[i++] = itor.Current;
            }

            public System.Collections.Generic.IEnumerator<T> GetEnumerator() {
                KeyEnumerator ret = new KeyEnumerator();
                ret.m_oEnumerator = new KeyValueEnumerator();
                ret.m_oEnumerator.m_oNode = this.m_oOwner.m_oHeader;
                ret.m_oEnumerator.m_oOwner = this.m_oOwner;
                return ret;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return this.GetEnumerator();
            }
        }
        private sealed class ValueCollection : System.Collections.Generic.ICollection<U>
        {
            private CSkipList<T, U> m_oOwner;

            public int Count {
                get {
                    return this.m_oOwner.Count;
                }
            }

            public bool IsReadOnly {
                get {
                    return true;
                }
            }

            public void Add(U item) {
                throw new NotSupportedException();
            }

            public void Clear() {
                throw new NotSupportedException();
            }

            public bool Remove(U item) {
                throw new NotSupportedException();
            }

            public bool Contains(U item) {
                // This is a linear scan over all values in key order, and it stops at the first
                // match.
                foreach (var value in this)
                    if (EqualityComparer<U>.Default.Equals(value, item))
                        return true;
                return false;
            }

            public void CopyTo(U[] array, int arrayIndex) {
                var i = arrayIndex;
                var itor = this.GetEnumerator();
                while (itor.MoveNext())
                    array[i++] = itor.Current;
            }

            /// <summary>
            /// Each call makes a new walk that starts at the owner's header.
            /// </summary>
            public System.Collections.Generic.IEnumerator<U> GetEnumerator() {
                ValueEnumerator ret = new ValueEnumerator();
                ret.m_oEnumerator = new KeyValueEnumerator();
                ret.m_oEnumerator.m_oNode = this.m_oOwner.m_oHeader;
                ret.m_oEnumerator.m_oOwner = this.m_oOwner;
                return ret;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return this.GetEnumerator();
            }
        }
        #endregion
    }
}
