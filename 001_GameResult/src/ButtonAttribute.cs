using System;
using UnityEngine;

/// <summary>
/// 汎用ボタンの属性
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
public sealed class ButtonAttribute : PropertyAttribute
{
	/// <summary>
	/// ファンクション
	/// </summary>
	public string Function
	{
		get; private set;
	}
	/// <summary>
	/// ボタンの名称
	/// </summary>
	public string Name
	{
		get; private set;
	}
	/// <summary>
	/// 引数
	/// </summary>
	public object[] Parameters
	{
		get; private set;
	}
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name='function'>ファンクション</param>
	/// <param name='name'>ボタンの名称</param>
	/// <param name='parameters'> 引数</param>
	public ButtonAttribute(string function, string name, params object[] parameters)
	{
		// Function and Name are stored for a drawer to read; Parameters holds the extra
		// constructor arguments as given.
		Function = function;
		Name = name;
		Parameters = parameters;
	}
}
