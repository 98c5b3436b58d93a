/*
 * Records a linked response's identifier and visibility, fixed at construction, beside a pointer
 * to its native question.
 */
namespace WelviTix 
{
internal class LinkedResponse : ILinkedResponse
{
unsafe private global::CQuestion* question;
private int id;
private LinkedResponseVisibility visibility;
public virtual int Id
{
get
{
return this.id;
}}
public virtual LinkedResponseVisibility Visibility
{
get
{
return this.visibility;
}}
/// <summary>
/// Arguments are stored unchecked.
/// </summary>
unsafe public LinkedResponse(global::CQuestion* question, int id, LinkedResponseVisibility visibility)
{
this.question = question;
this.id = id;
this.visibility = visibility;
}}
}
