/*
 * Declares an empty internal class with no fields or members.
 */
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder.DomainObject.Archive.Nodes
{
  class ArchiveBillNode
  {
  }
}
