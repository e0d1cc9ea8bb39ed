-- STAND-IN (not part of the product): columns the Creditors module's SQL reads that no Telvonex.Dalrofen.Shared table
-- class describes. TransactionValidationService.ValidatePeriodOpenAsync asks
-- PUB.expcof for "period" = ? AND "closed" = 1; Expcof has neither column.
ALTER TABLE pub.expcof ADD COLUMN IF NOT EXISTS "period" integer DEFAULT 0;
ALTER TABLE pub.expcof ADD COLUMN IF NOT EXISTS "closed" smallint DEFAULT 0;
