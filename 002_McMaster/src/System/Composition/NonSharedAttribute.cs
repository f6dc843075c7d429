/*
 * Empty class marker whose uses stay in metadata only when the NEVER symbol is defined where
 * applied.
 */
using System;
using System.Diagnostics;

namespace System.Composition;

[AttributeUsage(AttributeTargets.Class)]
[Conditional("NEVER")]
internal sealed class NonSharedAttribute: Attribute
{
}
