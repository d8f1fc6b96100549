/*
 * Represents an entry in the file manager's tree, such as a folder or an Office file, with its
 * timestamps, size, flags and links to its parent and children. Equality and hashing, which sets
 * and dictionaries rely on, use UiEntryId when the node has one and
 * IsDisabledForSFMNodeDictionaryFix is off. Otherwise they use FullPath.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Talrotro.Util;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class NodeInfo
    {

        /// <summary>
        /// Standard is 0 and the others follow in order from 1 to 6, so reordering the members
        /// changes their numeric values.
        /// </summary>
        public enum NodeInfoType
        {
           Standard = 0,
           Trash,
           SharedWithMe,
           Folder,
           Excel,
           PowerPoint,
           Word,
        };

        /// <summary>
        /// A new node starts read-only and not shared, with an empty child list; dates, size and
        /// strings keep their type defaults.
        /// </summary>
        public NodeInfo()
        {
            Children = new List<NodeInfo>();
            IsReadOnly = true;
            IsShared = false;
        }

        /// <summary>
        /// Sets the back-link before adding, but does not remove the node from a former parent's
        /// Children. Assigning Children directly skips Parent altogether.
        /// </summary>
        public void AddChild(NodeInfo node)
        {
            node.Parent = this;
            Children.Add(node);
        }

        public NodeInfo Parent
        {
            get;
            set;
        }
        public DateTime LastModified
        {
            get;
            set;
        }
        public DateTime CreationDate
        {
            get;
            set;
        }
        public DateTime AccessDate
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
        public string FileId
        {
            get;
            set;
        }
        public string FullPath
        {
            get;
            set;
        }
        public string UiEntryId
        {
            get;
            set;
        }
        public int FileSize
        {
            get;
            set;
        }
        public bool IsDirty
        {
            get;
            set;
        }
        public bool IsReadOnly
        {
            get;
            set;
        }
        public bool IsShared
        {
            get;
            set;
        }
        public bool AllowDrop
        {
            get;
            set;
        }

        public List <NodeInfo> Children
        {
            get;
            set;
        }
        public NodeInfoType NodeType
        {
            get;
            set;
        }
        public NodeInfoType RootParentNodeType
        {
            get;
            set;
        }

        /// <summary>
        /// Joins the two parts with a forward slash: ("Root/Docs", "a.xlsx") gives
        /// "Root/Docs/a.xlsx", and a null parent gives "/a.xlsx".
        /// </summary>
        public static string GetFullPath(string parentPath, string name)
        {
            return string.Format("{0}/{1}", parentPath, name);
        }

        /// <summary>
        /// The key is chosen from this node's UiEntryId alone. A node stored in a set or dictionary
        /// must keep UiEntryId, FullPath and the switch unchanged while stored, or lookups will
        /// miss it.
        /// </summary>
        public override bool Equals(object obj)
        {
            var compare = obj as NodeInfo;
            if (compare == null)
                return false;

            if (!ApiRegistrySettings.IsDisabledForSFMNodeDictionaryFix && !string.IsNullOrEmpty(UiEntryId))
                return UiEntryId == compare.UiEntryId;
            else
                return compare.FullPath == FullPath;
        }

        public override int GetHashCode()
        {
            if (!ApiRegistrySettings.IsDisabledForSFMNodeDictionaryFix && !string.IsNullOrEmpty(UiEntryId))
                return UiEntryId.GetHashCode();
            else
            {
                // Equals compares FullPath, so every node without one hashes alike.
                if (FullPath == null)
                    return 0;
                else
                    return FullPath.GetHashCode();
            }                
        }
    }
}
