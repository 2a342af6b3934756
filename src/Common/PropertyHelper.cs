/*
 * Returns the member name from a lambda, so () => Foo gives "Foo". A body that is not a member
 * access fails the cast.
 */
using System;
using System.Linq.Expressions;

namespace SDManager3.Common
{
    /// <summary>
    /// PropertyChangedイベントハンドラでの変更プロパティ名取得用
    /// </summary>
    public static class PropertyHelper
    {
        public static string GetName<T>( Expression<Func<T>> e )
        {
            MemberExpression body = ( MemberExpression ) e.Body;
            return body.Member.Name;
        }
    }
}
