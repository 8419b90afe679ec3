/*
 * Marker attribute whose constructor discards its Type argument, so only its presence carries
 * meaning.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute(Type type) {
	}
}
