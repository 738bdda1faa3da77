/*
 * A COM-visible name/value pair in which both parts are read-write strings.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("D5F31862-3707-438E-A635-D01113419AB7")]
	public interface IWAdditionalProperty
	{
		string Name { get; set; }
		string Value { get; set; }
	}
}
