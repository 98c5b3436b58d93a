/*
 * Holds an unmake_value hook whose body leaves the passed template unchanged.
 */
namespace cliext
{
internal class PageTemplateHelper
{
public static void unmake_value(ref WelviTix.IPageTemplate value)
{
}
}}
