namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
	using System = global::System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum AnimalFilterSettingsFilterType
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Equals")]
		Equals = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Contains")]
		Contains = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"StartsWith")]
		StartsWith = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"EndsWith")]
		EndsWith = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"GreaterThan")]
		GreaterThan = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"LessThan")]
		LessThan = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"GreaterThanOrEquals")]
		GreaterThanOrEquals = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"LessThanOrEquals")]
		LessThanOrEquals = 7,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous10
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous2
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous3
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous4
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous5
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous6
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous7
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous8
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum Anonymous9
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"FinalResult")]
		FinalResult = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PartialResult")]
		PartialResult = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ArchiveResult")]
		ArchiveResult = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PreliminaryResult")]
		PreliminaryResult = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SubsequentRequest")]
		SubsequentRequest = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpecialistResult")]
		SpecialistResult = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CollaborativeLaboratoryResult")]
		CollaborativeLaboratoryResult = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MicrobiologyResult")]
		MicrobiologyResult = 8,
	}
}
