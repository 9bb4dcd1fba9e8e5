using System;
using System.ComponentModel;


namespace Common
{
    /// <summary>
    /// When applied to a method, Allows the method to be registered in the script engine
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RegisterScriptMethod : Attribute
    {
        /// <summary>
        /// Marker attribute; ToString gives a readable name when attributes are listed.
        /// </summary>
        public override string ToString()
        {
            return "Register Script Method";
        }
    }

    /// <summary>
    /// When applied to a method will stop report messages but will still log method calls and execution time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ProfileOnlyAttribute : Attribute
    {
        public override string ToString()
        {
            return "Profile Only Attribute";
        }
    }


    #region Custom Script Method Attributes


    /// <summary>
    /// Description attribute.
    /// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	[Localizable(false)]
	public class DescriptionAttribute : Attribute
	{
		public string Value { get; private set; }
		
		public DescriptionAttribute(string s)
		{
			Value = s;
		}

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// Specifies the Category that the property belongs to.
    /// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	[Localizable(false)]
	public class CategoryAttribute : Attribute
	{
		public string Value { get; private set; }

		public CategoryAttribute(string s)
		{
			Value = s;
		}

        public override string ToString()
        {
            return Value;
        }
    }
    #endregion


    #region Scripting Attributes
    /// <summary>
    /// Parameter attribute to place above methods
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    [Localizable(false)]
    public class ParameterAttribute : Attribute
    {
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Example { get; private set; }

        public ParameterAttribute(string paramName, string paramDesc, string paramExample)
        {
            Name = paramName;
            Description = paramDesc;
            Example = paramExample;
        }

        public override string ToString()
        {
            return Name + " - " + Description;
        }
    }

    /// <summary>
    /// Return values and description to place above methods
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    [Localizable(false)]
    public class ReturnsAttribute : Attribute
    {
        public string Value { get; private set; }

        public ReturnsAttribute(string s)
        {
            Value = s;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    
    #endregion
}
