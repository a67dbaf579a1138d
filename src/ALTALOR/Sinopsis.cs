/*
 * Wraps the Crystal Reports report embedded as Sinopsis.rpt and exposes its five report sections,
 * by index, as designer-hidden properties; the resource name is fixed and cannot be reassigned.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace ALTALOR {

public class Sinopsis : ReportClass {
	
	public Sinopsis()	{}
	
	public override string ResourceName 
	{ 
		get {return "Sinopsis.rpt";}
		// Ignoring assignments keeps the report tied to Sinopsis.rpt.
		set {
			// Do nothing, we don't want to change the ResourceName
		}
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section1
	{
		get {return ReportDefinition.Sections[0]; }
		
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section2
	{
		get {return ReportDefinition.Sections[1]; }
		
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section9
	{
		// Despite its name, Section9 is the third section at index 2; each property is bound to a
		// position in the .rpt, not to a name.
		get {return ReportDefinition.Sections[2]; }
		
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section4
	{
		get {return ReportDefinition.Sections[3]; }
		
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section5
	{
		get {return ReportDefinition.Sections[4]; }
		
	}
}
}
