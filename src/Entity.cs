/*
 * Represents one node of a tree of diagram pages. Each node keeps an EntityProp in its Tag, which
 * holds a description, an optional image, the page's elements and a list of assigned element keys.
 * Lookup, name resolution, XML save and load, outline export and print-page collection all recurse
 * through the child nodes. Undo takes two calls: modifyStart before an edit snapshots the parent,
 * index and properties, and execUndo later copies that snapshot back and reverses the tree change.
 * writeXml and readXml mirror each other, and each child entity is nested inside its parent's
 * element.
 */
namespace CIMap2
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using System.Xml;

  /// <summary>
  /// Every method casts Tag to EntityProp, but only the constructor that takes arguments sets one;
  /// the parameterless constructor leaves Tag unset.
  /// </summary>
  public class Entity : TreeNode
  {
    private Common comm;
    public EntityType entityType;
    /// <summary>
    /// Snapshot written by modifyStart and read by execUndo: the parent and index the node had, and
    /// a separate Entity holding a copy of its properties.
    /// </summary>
    private Entity prevParent;
    private int prevIndex;
    private Entity prevEntity;

    public Entity() {}
    public Entity(Common _comm, EntityType _entityType, int _num)
    {
      comm = _comm;
      entityType = _entityType;
      // The name is the current time down to tenths of a second, followed by _num as two digits,
      // so _num 3 appends "03". writeXml saves this name as the ID.
      Name = DateTime.Now.ToString("yyMMddHHmmssf" + String.Format("{0:D2}", _num));    // 名前(DateTime由来なら一意)
      Text = "";
      Tag = new EntityProp();
    }

    /// <summary>
    /// Disposes the image of this node and, recursively, of every descendant. Call it only when the
    /// whole subtree is being discarded, because the images cannot be used afterwards.
    /// </summary>
    public void releaseAtRemove()
    {
      Image image = ((EntityProp)Tag).image;
      if (image != null)
        image.Dispose();

      for (int no = 0; no < Nodes.Count; no++)
        ((Entity)Nodes[no]).releaseAtRemove();
    }

    public void modifyStart()
    {
      prevParent = (Entity)Parent;
      prevIndex = Index;
      // prevParent and prevIndex are set before this copy because copyEntityProperty carries them
      // into the snapshot, and execUndo later restores them from there.
      Entity workEntity = new Entity(comm, entityType, 0);
      workEntity.copyEntityProperty(this);
      prevEntity = workEntity;
    }

    public void execUndo(Operation _operation)
    {
      // Copying the snapshot back also restores prevParent and prevIndex, which the DelNode case
      // needs to put the node back where it was.
      copyEntityProperty(prevEntity);

      // Tree changes are undone by doing the opposite action. Any other operation only gets its
      // properties back.
      switch (_operation)
      {
        case Operation.DelNode:
          if (prevParent != null)
            prevParent.Nodes.Insert(prevIndex, this);
          break;
        case Operation.AddNode:
          Remove();
          break;
        case Operation.MoveUpNode:
          moveDownNode();
          break;
        case Operation.MoveDownNode:
          moveUpNode();
          break;
      }
    }

    /// <summary>
    /// Copies the text, description, assigned keys, element list and undo fields. The image and
    /// entityType are left unchanged.
    /// </summary>
    public void copyEntityProperty(Entity _entity)
    {
      // 直前に操作していた Parentとの関係
      prevParent = _entity.prevParent;
      prevIndex = _entity.prevIndex;

      // Undo/Redo用ワーク
      Text = _entity.Text;
      ((EntityProp)Tag).description = ((EntityProp)_entity.Tag).description;
      ((EntityProp)Tag).assignedElems = ((EntityProp)_entity.Tag).assignedElems;
      ((EntityProp)Tag).listElems = ((EntityProp)_entity.Tag).listElems;
      prevEntity = _entity.prevEntity;
    }

    public void resolveEntityName()
    {
      // エレメント
      List<Element> listElems = ((EntityProp)Tag).listElems;
      for (int no = 0; no < listElems.Count; no++)
        listElems[no].resolveEntityName();

      // 配下のエンティティ
      for (int no = 0; no < Nodes.Count; no++)
        ((Entity)Nodes[no]).resolveEntityName();
    }

    /// <summary>
    /// Searches depth-first in preorder: this node first, then each child subtree in order. Returns
    /// null when no node in the subtree has that name.
    /// </summary>
    public Entity getEntity(string _entityName)
    {
      Entity entity = null;

      if (Name == _entityName)
        return this;

      for (int no = 0; no < Nodes.Count; no++)
      {
        entity = ((Entity)Nodes[no]).getEntity(_entityName);
        if (entity != null)
          return entity;
      }

      return null;
    }

    /// <summary>
    /// Searches only this node's own elements, not its children's, and skips logically deleted
    /// elements.
    /// </summary>
    public Element getElement(string _elemName)
    {
      List<Element> listElems = ((EntityProp)Tag).listElems;
      for (int no = 0; no < listElems.Count; no++)
      {
        Element element = listElems[no];
        if ((element.deleted == false) && (element.Name == _elemName))
          return element;
      }
      return null;
    }

    /// <summary>
    /// Swaps this node with its previous sibling by moving the sibling. With this node at index 3,
    /// the sibling at 2 is removed, this node slides to 2, and the sibling is reinserted at 3.
    /// Returns false when the node is already first.
    /// </summary>
    public bool moveUpNode()
    {
      TreeNode prevNode = PrevNode;
      if (prevNode != null)
      {
        int targetNo = prevNode.Index;
        TreeNode parentNode = prevNode.Parent;
        parentNode.Nodes.RemoveAt(targetNo);
        parentNode.Nodes.Insert(targetNo + 1, prevNode);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Mirror of moveUpNode. With this node at 2, the sibling at 3 is removed and reinserted at 2,
    /// which pushes this node to 3.
    /// </summary>
    public bool moveDownNode()
    {
      TreeNode nextNode = NextNode;
      if (nextNode != null)
      {
        int targetNo = nextNode.Index;
        TreeNode parentNode = nextNode.Parent;
        parentNode.Nodes.RemoveAt(targetNo);
        parentNode.Nodes.Insert(targetNo - 1, nextNode);
        return true;
      }
      return false;
    }

    /// <summary>
    /// An assignment is stored as the key compName.elemName, and the same key can be added more
    /// than once.
    /// </summary>
    public void attachElement(string _compName, string _elemName)
    {
      string assignedElem = _compName + "." + _elemName;
      List<string> dest = ((EntityProp)Tag).assignedElems;
      dest.Add(assignedElem);
    }

    /// <summary>
    /// Removes only the first matching key, so a key that was added twice needs two calls.
    /// </summary>
    public void releaseElement(string _compName, string _elemName)
    {
      List<string> dest = ((EntityProp)Tag).assignedElems;
      string assignedElem = _compName + "." + _elemName;
      for (int no = 0; no < dest.Count; no++)
      {
        if (dest[no].Equals(assignedElem))
        {
            dest.Remove(dest[no]);
            break;
        }
      }
    }

    /// <summary>
    /// Writes the type attribute, ID and name, then boxes before lines, then each child as a nested
    /// Entity element, which is the order readXml meets them in.
    /// </summary>
    public void writeXml(XmlTextWriter xtw)
    {
      xtw.WriteStartElement("Entity");
        xtw.WriteStartAttribute("type");
          xtw.WriteValue(comm.entityType2String(entityType));
          xtw.WriteEndAttribute();
        xtw.WriteElementString("ID", Name);
        xtw.WriteElementString("Name", Common.replaceCR(Text));
        // Image entities save the picture as Base64 in place of a description. An image entity
        // with no picture writes neither.
        if (entityType == EntityType.Image)
        {
          Image image = ((EntityProp)Tag).image;
          if (image != null)
          {
            xtw.WriteStartElement("Image");

            byte[] imageArray = Common.ImageToByteArray(image);
            xtw.WriteBase64(imageArray, 0, imageArray.Count());

            xtw.WriteEndElement();
          }
        }
        else
        {
          xtw.WriteElementString("Description", Common.replaceCR(((EntityProp)Tag).description));
        }
        foreach (string assignedElem in ((EntityProp)Tag).assignedElems)
        {
          // Keys that are null, or that comm.transElemInfo returns null for, are dropped on save.
          if (assignedElem == null) continue;
          if (comm.transElemInfo(assignedElem) == null) continue;
          xtw.WriteElementString("AssignedElement", assignedElem);
        }

        List<Element> listElems = ((EntityProp)Tag).listElems;
        for (int no = 0; no < listElems.Count; no++)
        {
          if (listElems[no] is BoxElem == false) continue;      // ボックス以外
          if (listElems[no].deleted == true) continue;          // 論理削除
          listElems[no].writeXml(xtw);
        }

        for (int no = 0; no < listElems.Count; no++)
        {
          if (listElems[no] is LineElem == false) continue;     // ライン以外
          if (listElems[no].deleted == true) continue;          // 論理削除
          listElems[no].writeXml(xtw);
        }

        for (int no = 0; no < Nodes.Count; no++)
        {
          Entity node = (Entity)Nodes[no];

          node.writeXml(xtw);
        }
      xtw.WriteEndElement();
    }

    /// <summary>
    /// Reads until this Entity's EndElement and replaces this node's elements and assigned keys.
    /// The reader must be positioned on the type attribute of the Entity start tag.
    /// </summary>
    public void readXml(XmlTextReader xtr)
    {
      string nodeName = null;
      List<Element> listElems = ((EntityProp)Tag).listElems;
      listElems.Clear();
      List<string> assignedElems = ((EntityProp)Tag).assignedElems;
      assignedElems.Clear();
      Element element = null;
      Entity entity = null;
      while (xtr.Read())
      {
        switch (xtr.NodeType)
        {
          case XmlNodeType.Element:
            // nodeName keeps the name of the last start tag seen, and the Text case uses it to
            // decide where the following text goes.
            nodeName = xtr.Name;
            if (nodeName == "Element")
            {
              // Only the first attribute is checked, and it must be type; otherwise the tag is
              // skipped.
              xtr.MoveToNextAttribute();
              if (xtr.Name == "type")
              {
                ElemType elemType = comm.string2ElemType(xtr.Value);
                // Types declared before Action in ElemType, from Component through Triangle,
                // become boxes. Action and every later type, Undefined included, become lines.
                if (elemType < ElemType.Action)
                  element = new BoxElem(comm, elemType, 0);
                else
                  element = new LineElem(comm, elemType, 0);
                // Passes the list of elements read so far. Because writeXml writes boxes first,
                // that list already holds every box by the time any line is read.
                element.readXml(xtr, listElems);
                listElems.Add(element);
              }
            }
            else if (nodeName == "Entity")
            {
              xtr.MoveToNextAttribute();
              if (xtr.Name == "type")
              {
                entity = new Entity(comm, comm.string2EntityType(xtr.Value), 0);
                // The child reads up to and including its own EndElement, so that closing tag
                // never reaches this loop and cannot end the parent early.
                entity.readXml(xtr);
                Nodes.Add(entity);
              }
            }
            break;

          case XmlNodeType.Text:
            switch (nodeName)
            {
              case "ID":
                Name = xtr.Value;
                comm.lastReadID = "EntityID = " + Name;
                break;
              case "Name":
                Text = Common.restoreCR(xtr.Value);
                break;
              case "Description":
                ((EntityProp)Tag).description = Common.restoreCR(xtr.Value);
                break;
              case "AssignedElement":
                assignedElems.Add(xtr.Value);
                break;
              case "Image":
                byte[] imageArray = Convert.FromBase64String(xtr.Value);
                ((EntityProp)Tag).image = Common.ByteArrayToImage(imageArray);
                break;
            }
            break;

          // Only this entity's own closing tag gets here, because nested ones are consumed by the
          // recursive calls.
          case XmlNodeType.EndElement:
            if (xtr.Name == "Entity")
              return;
            break;
        }
      }
    }

    /// <summary>
    /// Writes one CSV row per node in outline order: number, quoted text, quoted description. The
    /// root, at Level 0, writes no row and adds no number, so its children are 1, 2 and so on, and
    /// the second child of node 2 is 2.2.
    /// </summary>
    public void writeList(StreamWriter sw, string _level)
    {
      string level = _level;
      if (Level != 0)
      {
        if (level.Length > 0) level += ".";
        level += (Index + 1).ToString();

        sw.WriteLine(level + ",\"" + Common.replaceCR(Text) + "\",\"" + Common.replaceCR(((EntityProp)Tag).description) + "\"");
      }
      for (int no = 0; no < Nodes.Count; no++)
      {
        ((Entity)Nodes[no]).writeList(sw, level);
      }
    }

    /// <summary>
    /// Adds, in preorder, every node in the subtree that has a live element, one per print page.
    /// Returns the index in _stack of _entity's page, or -1 when _entity is not in the subtree or
    /// has no live element.
    /// </summary>
    public int stackPrintPages(List<Entity> _stack, Entity _entity)
    {
      int resultNo = -1;
      if (existElement() == true)
      {
        _stack.Add(this);

        if (this == _entity)
          resultNo = _stack.Count - 1;
      }

      for (int no = 0; no < Nodes.Count; no++)
      {
        int pageNo = ((Entity)Nodes[no]).stackPrintPages(_stack, _entity);

        // Passes a found page index back up through the recursion.
        if (pageNo != -1)
          resultNo = pageNo;
      }
      return resultNo;
    }

    public bool existElement()
    {
      List<Element> listElems = ((EntityProp)Tag).listElems;
      for (int no = 0; no < listElems.Count; no++)
        if (listElems[no].deleted == false)
          return true;
      return false;
    }

    /// <summary>
    /// Draws in three passes so the layering is fixed: first boxes other than notes and images,
    /// then lines over them, then notes and images on top.
    /// </summary>
    public void printPage(Graphics g, int curPage)
    {
      List<Element> listElems = ((EntityProp)Tag).listElems;

      g.Clear(comm.currentDefault.DefaultBackColor);
      for (int no = 0; no < listElems.Count; no++)
      {
        Element element = listElems[no];
        if (element.deleted == true) continue;                  // 論理削除
        if ((element is BoxElem) == false) continue;            // ボックス以外
        if (element.elemType == ElemType.Note) continue;        // ノートは後で
        if (element.elemType == ElemType.Image) continue;       // イメージは後で
        element.draw(g, false);
      }

      for (int no = 0; no < listElems.Count; no++)
      {
        Element element = listElems[no];
        if (element.deleted == true) continue;                  // 論理削除
        if ((element is LineElem) == false) continue;           // ライン以外
        element.draw(g, false);
      }

      for (int no = 0; no < listElems.Count; no++)
      {
        Element element = listElems[no];
        if (element.deleted == true) continue;                  // 論理削除
        if ((element.elemType != ElemType.Note)
            && (element.elemType != ElemType.Image)) continue;  // ノート・イメージ以外
        element.draw(g, false);
      }
    }
  }
}
