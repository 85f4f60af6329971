/*
 * Declares a public class with no members and no behaviour.
 */
using System.Web;
namespace Torvania.Base.Sqlite
{ 
    public class EmptyHolder 
    {

   
    }
}
