/*
 * Empty marker attribute for classes, allowed once per class and not inherited by subclasses.
 */
using System;

namespace McMaster.Extensions.CommandLineUtils
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	internal sealed class GenerateMetadataAttribute : Attribute
	{
	}
}
