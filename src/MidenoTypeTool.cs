/*
 * Uses reflection over the assembly that declares T to find every type with T somewhere in its
 * base-class chain.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


public class MidenoTypeTool
{
	public static List<Type> GetInhertClass< T>() {
		//找到它的dll
		Assembly assembly = Assembly.GetAssembly(typeof(T));
		//找到dll的所有类
		Type[] types = assembly.GetTypes ();
		Type typeAbstractDialog =typeof(T);
		List<Type>ListAbstractDialog = new List<Type>();
		foreach (Type type in types) {
			Type tempType = type;
			//找到父类 这里不知道会不会有多重继承的问题
			Type baseType = tempType.BaseType;
			/*
			之前是用Equals比较的Type ,
			如果是abstractDialog的子类则和null比较是 不行的
			如果是abstractDialog则和Type比较也是不行的
			现在换成name就好了
			 */
			while (baseType != null) {
				// Compares simple names only, so a same-named type in another namespace also
				// matches. T itself is never listed, but intermediate abstract classes are.
				if (baseType.Name == typeAbstractDialog.Name) {
					//type是子类的类型
					Type childClass = Type.GetType (type.FullName, true);
					ListAbstractDialog.Add (childClass);
					break;
				}
				baseType = baseType.BaseType;
			} 
		}
		return ListAbstractDialog;
	}
}
