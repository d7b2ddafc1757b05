/*
 * Defines a sealed, serializable configuration for an offline method editor, holding a method's
 * name, description, parameter descriptions, values, groups and parameter translations. All of
 * these can only be set inside the driver's assembly. It checks nothing, requires no parameters
 * and requests no machine data objects. MethodGroup and MethodGroupItem are the serializable
 * groups and items, exposed through the IMethodCategoryGroup and IMethodCategoryGroupItem
 * interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;

namespace Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations
{
   [DataContract]
   public sealed class MethodEditorConfiguration : OfflineControlConfiguration
   {
      internal MethodEditorConfiguration()
      {
      }

      /// <summary>
      /// Only the name is set; the parameter, value, group and translation members stay null until
      /// assigned.
      /// </summary>
      internal MethodEditorConfiguration(string methodName)
      {
         MethodName = methodName;
      }

      /// <summary>
      /// Accepts any state: no parameter is checked.
      /// </summary>
      public override void ValidateParameters()
      {
      }

      /// <summary>
      /// Yields nothing, so no parameter is required.
      /// </summary>
      public override IEnumerable<string> RequiredParameterNames
      {
         get
         {
            yield break;
         }
      }

      /// <summary>
      /// Yields nothing, so no machine data objects are requested.
      /// </summary>
      public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
      {
         get
         {
            yield break;
         }
      }

      [DataMember]
      public string MethodName { get; internal set; }

      [DataMember]
      public List<IParameterDescription> MethodParameters { get; internal set; }

      [DataMember]
      public IDictionary<string, object> MethodValues { get; internal set; }

      [DataMember]
      public List<MethodGroup> Groups { get; internal set; }

      [DataMember]
      public string MethodDescription { get; internal set; }

      [DataMember]
      public List<ParameterTranslation> ParameterTranslations { get; internal set; }
   }

   [DataContract]
   public class ParameterTranslation
   {
      public ParameterTranslation()
      {
      }

      [DataMember]
      public string ParameterScriptName { get; internal set; }

      [DataMember]
      public string ParameterDisplayName { get; internal set; }

      [DataMember]
      public string ParameterDescription { get; internal set; }
   }

   [DataContract]
   public class MethodGroup : IMethodCategoryGroup
   {
      public MethodGroup()
      {
         // A new group has empty name and description, index 1 and starts expanded, but GroupItems
         // stays null until assigned.
         GroupName = String.Empty;
         Description = String.Empty;
         IsExpanded = true;
         Index = 1;
      }

      [DataMember(Name = "GroupName")]
      public string GroupName
      { get; set; }

      [DataMember(Name = "Description")]
      public string Description
      { get; set; }

      [DataMember(Name = "Index")]
      public int Index
      { get; set; }

      [DataMember(Name = "IsExpanded")]
      public bool IsExpanded
      { get; set; }

      [DataMember(Name = "GroupItems")]
      public List<MethodGroupItem> GroupItems
      { get; set; }

      public override string ToString()
      {
         // For an expanded group named Wash at index 2 this gives MethodGroup[Wash(2) *Expanded];
         // a collapsed one gives MethodGroup[Wash(2) ].
         return string.Format("MethodGroup[{0}({1}) {2}]", GroupName, Index, IsExpanded ? "*Expanded" : "");
      }

      public IEnumerable<IMethodCategoryGroupItem> MethodGroupItems
      {
         get
         {
            // GroupItems must be assigned first: Cast throws ArgumentNullException on a null list,
            // here and in both enumerators.
            return GroupItems.Cast<IMethodCategoryGroupItem>();
         }
      }

      public IEnumerator<IMethodCategoryGroupItem> GetEnumerator()
      {
         return GroupItems.Cast<IMethodCategoryGroupItem>().GetEnumerator();
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GroupItems.Cast<IMethodCategoryGroupItem>().GetEnumerator();
      }
   }

   [DataContract]
   public class MethodGroupItem : IMethodCategoryGroupItem
   {
      public MethodGroupItem()
      {
         PropertyName = String.Empty;
         PropertyIndex = 0;
         IsReadOnly = false;
      }

      [DataMember(Name = "PropertyName")]
      public string PropertyName
      { get; set; }

      [DataMember(Name = "PropertyIndex")]
      public int PropertyIndex
      { get; set; }

      [DataMember(Name = "IsReadOnly")]
      public bool IsReadOnly
      { get; set; }

      /// <summary>
      /// Name and Index are read-only views of PropertyName and PropertyIndex for the interface;
      /// only the underlying properties are serialized.
      /// </summary>
      public string Name
      {
         get
         {
            return PropertyName;
         }
      }

      public int Index
      {
         get
         {
            return PropertyIndex;
         }
      }

      public override string ToString()
      {
         return string.Format("MethodGroupItem[{0}({1}) {2}]", Name, Index, IsReadOnly ? "*ReadOnly" : "");
      }
   }
}
