/*
 * Response envelope for one drug's details. Success, Errors, Warnings and ErrorDetails report the
 * outcome, and Value carries the drug with its conditions, FAQs, image URL, monograph text and
 * related drugs. The nested classes form a tree under Value, and DrugInfoMapper reads only
 * Value.Drug from it. Nothing here requires Value or any of its arrays to be set, so readers must
 * allow for null at each level.
 */
namespace App.Common.ZalviDor.Models
{
    public class DrugInfoResponse
    {
        public object[] ErrorDetails { get; set; }
        public object[] Errors { get; set; }
        public bool HasWarnings { get; set; }
        /// <summary>
        /// Success, Errors and Warnings are independent properties, so nothing here stops Errors
        /// from holding items when Success is true.
        /// </summary>
        public bool Success { get; set; }
        public object[] Warnings { get; set; }
        /// <summary>
        /// When Value or Value.Drug is null, ToBusinessModel returns null instead of a business
        /// model.
        /// </summary>
        public DrugInfo Value { get; set; }

        public class DrugInfo
        {
            public Conditon[] Conditons { get; set; }
            /// <summary>
            /// This is the only member of DrugInfo that DrugInfoMapper reads.
            /// </summary>
            public Drug Drug { get; set; }
            public Faq[] FAQs { get; set; }
            public string ImageUrl { get; set; }
            public Monographdata MonoGraphData { get; set; }
            public Relateddrug[] RelatedDrugs { get; set; }
        }

        /// <summary>
        /// Flat record of one drug, from which DrugInfoMapper copies Name, NDC, GPI, SEOName, Form
        /// and Dosage. DrugStructureDataResponse.Details has the same property names, but
        /// DisplayQuantity, PackageQuantity and PackageSize are decimal here and float there, so
        /// moving values between the two needs a conversion.
        /// </summary>
        public class Drug
        {
            public string CanonicalURL { get; set; }
            public string DeaClassCode { get; set; }
            public string Description { get; set; }
            public decimal DisplayQuantity { get; set; }
            public string Dosage { get; set; }
            public string Form { get; set; }
            public string FullName { get; set; }
            public string GPI { get; set; }
            public bool Inactive { get; set; }
            public bool IsGeneric { get; set; }
            public string MarketingForm { get; set; }
            public string MarketingName { get; set; }
            public string MarketingSEOName { get; set; }
            public string MetaDescription { get; set; }
            public string MetaTitle { get; set; }
            public string NDC { get; set; }
            public string Name { get; set; }
            public int NumScripts { get; set; }
            public decimal PackageQuantity { get; set; }
            public decimal PackageSize { get; set; }
            public string PackageSizeUOM { get; set; }
            public float PriceUsualAndCustomary { get; set; }
            public decimal Quantity { get; set; }
            public bool Repack { get; set; }
            public string RxNorm { get; set; }
            public string SEOName { get; set; }
            public bool SEONoIndex { get; set; }
            public decimal Strength { get; set; }
            public string StrengthString { get; set; }
            public string StrengthUnitOfMeasure { get; set; }
            public int TopPrescriptionSortOrder { get; set; }
            public string Treatment { get; set; }
            public string UnitDoseUnitUsePkgCode { get; set; }
        }

        /// <summary>
        /// Monograph text grouped by topic, each topic an array so one drug can carry several
        /// entries; MissedDoses alone is object[], so its items need casting before use as text.
        /// </summary>
        public class Monographdata
        {
            public string[] BrandNames { get; set; }
            public string[] ConsumerForms { get; set; }
            public string[] ConsumerRoutes { get; set; }
            public string[] Contraindications { get; set; }
            public string[] DrugFoodAvoidings { get; set; }
            public string[] HowToUses { get; set; }
            public string[] Indications { get; set; }
            public string[] LessSeriousSideEffects { get; set; }
            public object[] MissedDoses { get; set; }
            public string[] NDCs { get; set; }
            public string[] Pronunciations { get; set; }
            public string[] SeriousSideEffects { get; set; }
            public string[] StorageDisposals { get; set; }
            public string[] TherapeuticClasses { get; set; }
            public string[] WarningCautions { get; set; }
        }

        /// <summary>
        /// A condition linked to the drug; its DrugConditions entries share its ConditionId and
        /// carry SEO names for both the condition and the drug.
        /// </summary>
        public class Conditon
        {
            /// <summary>
            /// AdditionalInfo and MastHead are untyped objects, so this model does not fix their
            /// shape.
            /// </summary>
            public object AdditionalInfo { get; set; }
            public string Causes { get; set; }
            public int ConditionId { get; set; }
            public string ConditionName { get; set; }
            public string Description { get; set; }
            public string Diagnosed { get; set; }
            public Drugcondition[] DrugConditions { get; set; }
            public bool IsTop { get; set; }
            public bool IsTrending { get; set; }
            public object MastHead { get; set; }
            public string MetaDescription { get; set; }
            public string MetaTitle { get; set; }
            public string SEOName { get; set; }
            public string Symptoms { get; set; }
            public string Treatment { get; set; }
            public bool isActive { get; set; }
        }

        public class Drugcondition
        {
            public string Condition { get; set; }
            public int ConditionId { get; set; }
            public string ConditionSEOName { get; set; }
            public string Drug { get; set; }
            public int DrugConditionId { get; set; }
            public string SEOName { get; set; }
        }

        /// <summary>
        /// Places a Question in a question set; QuestionId repeats Question.QuestionId, and
        /// SortOrder gives a position, though nothing here sorts the array.
        /// </summary>
        public class Faq
        {
            public bool IsActive { get; set; }
            public bool IsRequired { get; set; }
            public Question Question { get; set; }
            public int QuestionId { get; set; }
            public int QuestionSetId { get; set; }
            public int QuestionSetQuestionId { get; set; }
            public int SortOrder { get; set; }
        }

        public class Question
        {
            /// <summary>
            /// Each Answer points back to its question through QuestionId and has its own
            /// SortOrder.
            /// </summary>
            public Answer[] Answers { get; set; }
            public string Description { get; set; }
            public bool IsActive { get; set; }
            public int QuestionId { get; set; }
            public string Text { get; set; }
        }

        public class Answer
        {
            public int AnswerId { get; set; }
            public string Description { get; set; }
            public bool IsActive { get; set; }
            public int QuestionId { get; set; }
            public int SortOrder { get; set; }
            public string Text { get; set; }
        }

        /// <summary>
        /// Reference to another drug: its name plus its SEO name.
        /// </summary>
        public class Relateddrug
        {
            public string DrugName { get; set; }
            public string SEOName { get; set; }
        }
    }
}
