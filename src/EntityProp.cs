/*
 * Per-node data kept in an Entity's Tag: image, description, elements and assigned element keys.
 */
namespace CIMap2
{
  using System.Collections.Generic;
  using System.Drawing;

  public class EntityProp
  {
    public Image image = null;

    public string description = "";

    public List<Element> listElems = new List<Element>();

    public List<string> assignedElems = new List<string>();
  }
}
