-- Actual costing (011 CalcFactItemsForm, DataFactCalc, calcFactCalculation) and its formulas
-- (009 FormRaschFactCalc). The tables tbFormRaschFaktCalc, tbRaschFactCalc and tbDataFactCalc are in
-- 020_tables_technolog.sql; the formulas' column IdStatFaсt (Cyrillic "с", as the program's SQL spells
-- it) holds the costing item tbStatPlan.IdStatPlan. The forms' own SQL is in their .resx files.

-- The item values of a costing go with it, and the values of a formula go with the formula.
ALTER TABLE tbDataFactCalc ADD FOREIGN KEY (IdRaschFactCalc)
    REFERENCES tbRaschFactCalc (IdRaschFactCalc) ON DELETE CASCADE;
ALTER TABLE tbDataFactCalc ADD FOREIGN KEY (IdFormula)
    REFERENCES tbFormRaschFaktCalc (IdFormula) ON DELETE CASCADE;

-- dbo.clcCopyFormulsFact: gives the costing a value line for every formula of the production type
-- that it has none for yet (lines already entered keep their values).
CREATE FUNCTION clcCopyFormulsFact(IdRaschFactCalc int, IdEnterprise int) RETURNS void
LANGUAGE sql AS $$
    INSERT INTO tbDataFactCalc (IdRaschFactCalc, IdFormula)
    SELECT clcCopyFormulsFact.IdRaschFactCalc, f.IdFormula
    FROM tbFormRaschFaktCalc f
    WHERE f.IdEnterprise = clcCopyFormulsFact.IdEnterprise
      AND NOT EXISTS (SELECT 1 FROM tbDataFactCalc d
                      WHERE d.IdRaschFactCalc = clcCopyFormulsFact.IdRaschFactCalc AND d.IdFormula = f.IdFormula)
    ORDER BY f.IdFormula
$$;

-- dbo.selFactCalc: the actual costings of a production type dated in the period, with what their
-- formulas take: main and additional raw material, quantity, the product's packing weight and VAT.
CREATE FUNCTION selFactCalc(IdEnterprise int, StartDate datetime, EndDate datetime)
RETURNS TABLE(IdRaschFactCalc int, OSF float, DSF float, GP float, Fasov numeric, NDS numeric)
LANGUAGE sql STABLE AS $$
    SELECT rfc.IdRaschFactCalc, rfc.OSF, rfc.DSF, rfc.GP, st.Fasov, st.NDS
    FROM tbRaschFactCalc rfc
    JOIN tbRaschPlanCalc rpc ON rpc.IdRaschPlanCalc = rfc.IdRaschPlanCalc
    JOIN tbFactRecCaption frc ON frc.IdFactRec = rpc.IdFactRec
    JOIN tbNormRecCaption nrc ON nrc.IdNormRec = frc.IdNormRec
    LEFT JOIN SprTovar st ON st.PNT = nrc.PNT
    WHERE nrc.IdEnterprise = selFactCalc.IdEnterprise
      AND rfc.DateFactCalc BETWEEN selFactCalc.StartDate AND selFactCalc.EndDate
    ORDER BY rfc.DateFactCalc, rfc.IdRaschFactCalc
$$;

-- dbo.selDataFactCalc: the value lines of a costing with their formula, in the formulas' order (a
-- formula's $Cnn is the nn-th line). An empty formula (a value entered by hand) comes as ''.
-- (The parameter carries the p_ prefix because the result has a column IdRaschFactCalc.)
CREATE FUNCTION selDataFactCalc(p_IdRaschFactCalc int)
RETURNS TABLE(IdDataFactCalc int, IdRaschFactCalc int, IdFormula int, Data float, Result float,
    UchInDoc boolean, IdOkrugl int, IdStatFaсt int, NameStatPlan varchar, Formula varchar, Expr1 int,
    IdStatPlan int)
LANGUAGE sql STABLE AS $$
    SELECT d.IdDataFactCalc, d.IdRaschFactCalc, d.IdFormula, d.Data, d.Result, f.UchInDoc, f.IdOkrugl,
        f.IdStatFaсt, sp.NameStatPlan, coalesce(f.Formula, ''), f.IdFormula, sp.IdStatPlan
    FROM tbDataFactCalc d
    JOIN tbFormRaschFaktCalc f ON f.IdFormula = d.IdFormula
    LEFT JOIN tbStatPlan sp ON sp.IdStatPlan = f.IdStatFaсt
    WHERE d.IdRaschFactCalc = p_IdRaschFactCalc
    ORDER BY f.IdFormula
$$;

-- dbo.updDataFactCalc: stores the entered value and the result of one line (the caller sends the
-- key as a float). The count lets the adapter see a line that is no longer there.
CREATE FUNCTION updDataFactCalc(Data float, Result float, IdDataFactCalc float, OUT rows_affected int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    UPDATE tbDataFactCalc SET Data = updDataFactCalc.Data, Result = updDataFactCalc.Result
    WHERE tbDataFactCalc.IdDataFactCalc = updDataFactCalc.IdDataFactCalc;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
