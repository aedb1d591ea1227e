/*
 * Describes one application entry as a model. It holds the entry's identifier, name, assembly name
 * and version, icon, color, sort order, use and visibility flags, and its pages. Each property
 * keeps its value in the base-class store through Get and Set rather than in a field of its own.
 * The data-annotation attributes carry the key, required and length rules and the display names.
 * The attributes on Pages expose that collection to HotChocolate GraphQL with paging, filtering
 * and sorting.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using HotChocolate;
using HotChocolate.Data;
using HotChocolate.Types;
using System;
using System.Text.Json.Serialization;
using Talletro.Shared;
using Talletro.Shared.Models;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 응용 프로그램 정의
    /// </summary>
    public class AppDefinition : ModelBase
    {
        /// <summary>
        /// 응용 프로그램 아이디
        /// </summary>
        [Key]
        [Required(AllowEmptyStrings = false)]
        [StringLength(50)]
        [Display(Name = "응용프로그램 아이디")]
        public string AppId
        {
            // AppId is the only [Key] property and must be a non-empty string of at most 50
            // characters.
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 응용 프로그램 명
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [StringLength(500)]
        [Display(Name = "응용프로그램 명")]
        public string Name
        {
            // Name is required as well, up to 500 characters. AssemblyName and Version carry no
            // length or required rule.
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 응용 프로그램 어셈블리 명 (디버그용)
        /// </summary>
        [Display(Name = "응용프로그램 라이브러리 명")]
        public string AssemblyName
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 응용 프로그램 버전 (디버그용)
        /// </summary>
        [Display(Name = "응용프로그램 버전")]
        public string Version
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 비고
        /// </summary>
        [StringLength(500)]
        [Display(Name = "비고")]
        public string Remark
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 화면에서의 아이콘
        /// </summary>
        [Display(Name = "응용프로그램 아이콘")]
        public string Icon
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 화면에서의 색상
        /// </summary>
        [Display(Name = "응용프로그램 색상")]
        public string Color
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 정렬 순서
        /// </summary>
        [Display(Name = "정렬 순서")]
        public double SortOrder
        {
            // Because this is a double, a new entry can take a value such as 1.5 between existing
            // values 1 and 2 without renumbering the others.
            get => base.Get<double>();
            set => base.Set(value);
        }

        /// <summary>
        /// 사용 여부
        /// </summary>
        [Display(Name = "사용")]
        public bool Used
        {
            get => base.Get(true);
            set => base.Set(value);
        }

        /// <summary>
        /// 표시 여부
        /// </summary>
        [Display(Name = "표시 여부")]
        public bool IsVisible
        {
            // Used and IsVisible both pass true to Get, unlike the other properties, whose Get
            // calls pass no argument.
            get => base.Get<bool>(true);
            set => base.Set(value);
        }

        /// <summary>
        /// 페이지 정의
        /// </summary>
        [UsePaging]
        [UseFiltering]
        [UseSorting]
        public ModelCollection<Page> Pages
        {
            // UsePaging, UseFiltering and UseSorting make HotChocolate add paging, filter and sort
            // arguments to this field. HotChocolate applies these middleware attributes in their
            // declared order, with paging outermost.
            get => base.Get<ModelCollection<Page>>();
            set => base.Set(value);
        }
    }
}
