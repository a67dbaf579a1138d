/*
 * Wraps a Crystal Reports report loaded from the embedded resource IzradaSinopsisaPoPjesmama.rpt
 * and exposes its five report sections and two parameter fields as typed, designer-hidden
 * properties, each fetched by position from the report definition.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace ALTALOR {

public class IzradaSinopsisaPoPjesmama : ReportClass {
	
	public IzradaSinopsisaPoPjesmama()	{}
	
	public override string ResourceName 
	{ 
		get {return "IzradaSinopsisaPoPjesmama.rpt";}
		// The setter ignores any assigned value, so the getter's fixed resource name is the only
		// report this class can load.
		set {
			// Do nothing, we don't want to change the ResourceName
		}
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section6
	{
		// Sections are looked up by index, not by name, so property Section6 is the first section;
		// reordering sections in the .rpt changes what each property returns.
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
	public Section Section3
	{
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
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_DatumOd	// Parameter reference for IParameterField interface
	{
		// Parameter indices 0 and 1 must match the parameter order in the .rpt; if they are
		// swapped there, DatumOd and DatumDo return each other's field.
		get {return DataDefinition.ParameterFields[0];}
	}
	
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_DatumDo	// Parameter reference for IParameterField interface
	{
		get {return DataDefinition.ParameterFields[1];}
	}
}
}
