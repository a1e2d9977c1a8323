/*
 * Null-propagating helpers: With applies the evaluator to a non-null object and yields null
 * otherwise, while Return yields the given failure value instead of null.
 */
using System;

namespace InternetOrder
{
	public static class Maybe
	{
		public static TResult With<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator)
			where TInput : class
			where TResult : class
		{
			return (o == null) ? null : evaluator(o);
		}

		public static TResult Return<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator, TResult failureValue) where TInput : class
		{
			return (o == null) ? failureValue : evaluator(o);
		}
	}
}
