/*
 * Declares an empty class in the digester namespace; it has no members.
 */
using HtmlAgilityPack;
using LanteMex.Core.Dal.Model;

namespace LanteMex.Src.Support.Diester
{
    public class DigestUtils
    {
    }
}
