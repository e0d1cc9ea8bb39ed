using System.Linq.Expressions;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
/// Walks the chain of member accesses in a lambda body into a dotted member-name path.
/// Returns null when the body does not end in a member access.
/// </summary>
public static class FormNameDeriver
{
    /// <summary>
    /// For () =&gt; model.Address.City the walk collects City, Address, model; the stack reverses
    /// them into "model.Address.City".
    /// </summary>
    public static string? From<T>(Expression<Func<T>> expr)
    {
        if (expr is null) return null;
        var stack = new Stack<string>();
        var current = expr.Body;
        // The walk stops at the first non-member node, such as a method call, a conversion or the
        // end of the chain.
        while (current is MemberExpression m)
        {
            stack.Push(m.Member.Name);
            current = m.Expression;
        }
        return stack.Count == 0 ? null : string.Join(".", stack);
    }
}
